using UnityEngine;

public class InGameCounter : MonoBehaviour
{
    //Color de la alarma
    public Color RedColor;

    //Marco del contador
    public GameObject Frame;

    //Marco del timer
    public GameObject TimeFrame;

    //Contador de 24h
    public UILabel TimeLeft;

    //Funcion principal del contador
    public void Start()
    {
        // The timer frame shows only in 24h mode and never in scene index 1.
        if(
            Level.Instance.GameMode == Level.eGAME_MODE.HOURS24
            && Application.loadedLevel != 1
        )
        {
            TimeFrame.SetActiveRecursively(true);
        }
        else
        {
            TimeFrame.SetActiveRecursively(false);
        }
    }

    //Update del contador
    void Update()
    {
        // Nothing updates while the mode is inactive, so the label keeps its last text.
        if(Controller24h.Instance.Is24Active)
        {
            //El texto del contrador es la fecha menos el tiempo actual
            TimeLeft.text = Controller24h.Instance.TimeLeftFormated;

            //Checamos si queda poco tiempo
            if
            (
                Controller24h.Instance.TimeLeft
                <
                new System.TimeSpan( 1 , 0 , 0 )
            )
            {
                //Indicamos el cambio
                Frame.GetComponent
                <
                    UISlicedSprite
                >().color = RedColor;

                //Cambiamos el color de la letra
                TimeLeft.color = RedColor;
            }

            //Checamos si ya no queda tiempo
            if
            (
                Controller24h.Instance.TimeLeft
                <
                new System.TimeSpan( 0 , 0 , 0 )
            )
            {
                // Overrides the text set above in the same frame. Without it a negative span would
                // show as "-00:00:05".
                TimeLeft.text = "00:00:00";
            }
        }
    }
}
