using UnityEngine;

public class ChangePanel : MonoBehaviour
{
	public GameView NextView;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	public void OnClick()
	{
		// OnClick still reaches a disabled behaviour, so disabling this component is what blocks
		// the view change.
		if( enabled )
			{
			NavigationController.Instance.ChangeView( NextView );
			}
	}
}
