using UnityEngine;

[ ExecuteInEditMode ]
public class SetColor : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	/// <summary>
	/// This is the colour scheme picked in the inspector from ColorConfig.
	/// </summary>
	public ColorConfig.COLOR ColorScheme;
}
