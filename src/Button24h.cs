using UnityEngine;

/// <summary>
/// Opens the shop until the first shop item is unlocked. Otherwise it sets the game mode to HOURS24
/// before any branch. It ends a countdown that has expired, or resumes one still running at its
/// stored level. If no countdown is running, it starts a fresh one-day countdown before loading.
/// </summary>
public class Button24h : MonoBehaviour
{
    //
    //Private Members
    //

    //Bool que checa se ya compro el +24h
    private bool m_bDidBuy;

    //
    //Public Members
    //

    //Loading View
    public LoadingView Loading;

    //Vista de la tienda
    public GameView ShopView = null;

    //
    //Methods
    //

    public void OnClick()
    {
        //Checamos si el item fue comprado
        m_bDidBuy = Shop.Instance.ListItems[0].Unlocked;

        
        //Checamos si no ha comprado el modo de 24 horas
        if (! m_bDidBuy )
        {
            //Mostramos la tienda
            NavigationController.Instance.ChangeView(ShopView);
        }
        else
        {
            //Actiavmos el modo de 24 horas
            Level.Instance.GameMode = Level.eGAME_MODE.HOURS24;
            
            //Checamos si el modo de 24 horas esta activo
            if (Controller24h.Instance.Is24Active)
            {
                //Checamos si el tiempo termino
                if
                (
                    Controller24h.Instance.isGameOver
                )
                {
                    //Llamamo EndGame
                    Controller24h.Instance.EndGame();
                }
                else
                {
                    //Reanudamos el juego
                    NavigationController.Instance.ChangeView(Loading);
                    //Cargamos el ultimo nivel en el que estabamos
                    Level.Instance.PlayLevel
                    (
                        Controller24h.Instance.CurrentLevel
                    );
                    
                }
            }
            else
            {
                //Activamos el modo de 24 horas
                Controller24h.Instance.Start24hMode();

                //Reinicimos el modo de 24 horas y entramos al juego
                NavigationController.Instance.ChangeView(Loading);
                //Cargamos el ultimo nivel en el que estabamos
                Level.Instance.PlayLevel
                (
                    Controller24h.Instance.CurrentLevel
                );
            }
        }
    }
}
