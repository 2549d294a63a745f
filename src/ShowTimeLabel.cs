using UnityEngine;

/// <summary>
/// Used to display the 24-hour mode's time score on this UILabel
/// </summary>
public class ShowTimeLabel : MonoBehaviour {

    /// <summary>
    /// Label paired with this one; it is shown or hidden together with it.
    /// </summary>
    public GameObject InfoText;
    
    public void Start () 
    {
        // Only displayed in the 24-hour mode
        if(Level.Instance.GameMode != Level.eGAME_MODE.HOURS24)
        {
            gameObject.active = false;
            InfoText.active = false;
        }
        else
        {
            gameObject.active = true;
            InfoText.active = true;
        }

        // Convert time score to string and get the number infront of the decimal point.
		this.GetComponent<UILabel>().text = Controller24h.Instance.TimeScore.ToString().Split('.')[0];

	}
}
