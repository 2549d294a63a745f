using UnityEngine;

/// <summary>
/// Persistent singleton whose state lives in PlayerPrefs keys. Start reloads the limit and the
/// record from them. TimeScore is 30 s minus the time left, so lower is better. Finishing with 1 h
/// left gives -00:59:30. The default record is 24:59:59, which is 1 day 00:59:59.
/// </summary>
public class Controller24h : MonoBehaviour
{
    //
    //Private Members
    //
    private static Controller24h instance = null;

    //Fecha de la cuenta regresiva
    private System.DateTime m_dtTimeLimit;


    //
    //Public Members
    //

    //Tiempo que se demoro en completar las 24 horas
    public System.TimeSpan TimeScore;

    //Tiempo en el que comenzo el juego
    public System.TimeSpan StartPlaying;

    //Record de 24 horas en 1 nivel
    public System.TimeSpan Record24h = new System.TimeSpan(24, 59, 59);


    //
    //Properties
    //

    /// <summary>
    /// Indica si el modo de 24h esta activado
    /// </summary>
    public bool Is24Active
    {
        get
        {
            // The flag is stored as 1 or 0. A missing key reads as 0, so the mode starts inactive.
            if
            (
                PlayerPrefs.GetInt
                (
                    "24Hours Mode Active",
                    0
                ) == 1
            )
            {
                return true;
            }

            return false;
        }

        set
        {
            if(value)
            {
                PlayerPrefs.SetInt
                (
                    "24Hours Mode Active",
                    1
                );
            }
            else
            {
                PlayerPrefs.SetInt
                (
                    "24Hours Mode Active",
                    0
                );
            }
        }
    }

    public Config.LEVEL_ID CurrentLevel
    {
        get
        {
            //Check if last level
            if
            (
                PlayerPrefs.GetInt
                (
                    "CurrentLevel24h",
                    0
                ) == Level.Instance.LevelList.Count
            )
            {
                // A stored index equal to LevelList.Count is one past the last level. It is pulled
                // back and saved, so with 10 levels, 10 becomes 9. Only that exact value is
                // corrected.
                PlayerPrefs.SetInt
                (
                    "CurrentLevel24h",
                    PlayerPrefs.GetInt
                    (
                        "CurrentLevel24h",
                        0
                    ) - 1
                );
            }

            return Level.Instance.LevelList
            [
                PlayerPrefs.GetInt
                (
                    "CurrentLevel24h",
                    0
                )
            ].ID;
        }

        set
        {
            // Saves the enum's integer value, which the getter reads back as a LevelList position.
            // Enum values must match list order.
            PlayerPrefs.SetInt("CurrentLevel24h", (int) value);
        }
    }

    public System.TimeSpan TimeLeft
    {
        get
        {
            //Get The Date
            System.DateTime tNow = System.DateTime.Now;

            // Uses local time. The result goes negative once the limit passes. If no limit was
            // ever loaded or set, the limit is DateTime.MinValue.
            return m_dtTimeLimit - tNow;
        }
    }

    public string TimeLeftFormated
    {
        // Drops the fraction after the '.', so 05:12:09.4821 shows as 05:12:09.
        get
        {
            //Return
            return TimeLeft.ToString().Split('.')[0];
        }
    }

    /// <summary>
    /// Metodo que indica si se acabo el tiempo
    /// </summary>
    public bool isGameOver
    {
        // Counts as over once under 500 ms remain, and also when the time is negative.
        get
        {
            //Checamos si tenemos mas de la fraccion
            if(Instance.TimeLeft.TotalMilliseconds > 500)
            {
                return false;
            }

            return true;
        }
    }
    /// <summary>
    /// Instance of the Controller24h
    /// </summary>
    public static Controller24h Instance
    {
        // Created on first access when no scene copy exists. AddComponent runs Awake at once, and
        // Awake registers the new component.
        get
        {
            //Checamos si no tenemos una instancia
            if (instance == null)
            {
                //Creamos el GameObject Controller24h
                GameObject controller24h = new GameObject();

                //Asignaamos la insntacia
                instance = controller24h.AddComponent<Controller24h>();

                //Cambiamos el nombre del GameObject
                controller24h.name = "Controller24h";
            }

            return instance;
        }
    }
    //
    //Methods
    //
    
    void Awake()
    {
        //Destruimos el objeto si existe uno ya
        if ( instance != null && instance != this )
        {
            // A second copy, for example from reloading a scene, is destroyed so only the first
            // survives.
            Destroy( this.gameObject );

            return;
        }

        instance = this;

        DontDestroyOnLoad( this.gameObject );
    }

    // Use this for initialization
    void Start()
    {
        //Declaramos una variable auxiliar
        long tAux;

        //Checamos si no podemos obtener el timelimit
        if( System.Int64.TryParse(

            PlayerPrefs.GetString
            (
                "24hLimit",
                "0"
            ),

            out tAux

        ))
        {
            //Asignamos el time limit
            m_dtTimeLimit = new System.DateTime(tAux);
        }

        //Realizamos el calculo que se completo el nivel
        TimeScore = new System.TimeSpan( 0, 0 , 30 ) - TimeLeft;

        //Checamos que ya hayamos registrado un record
        if(System.Int64.TryParse
        (
            PlayerPrefs.GetString
            (
                "Record24h",
                Record24h.Ticks.ToString()
            ),

            out tAux
        ))
        {
            //Indicamos el record
            Record24h = new System.TimeSpan(tAux);

        }


    }

    /// <summary>
    /// Metodo que inicializa el modo de juego de 24 horas
    /// </summary>
    public void Start24hMode()
    {
        //Indicamos la primera fecha de cuenta atras
        m_dtTimeLimit = System.DateTime.Now.AddDays(1);

        //Seteamos el score
        TimeScore = new System.TimeSpan();

        //Actiavmos el modo de 24 horas
        Is24Active = true;

        //Guardamos la cuenta atras en memeoria
        PlayerPrefs.SetString
        (
            "24hLimit",
            m_dtTimeLimit.Ticks.ToString()
        );
    }

    /// <summary>
    /// Metodo que se ejecuta cuando se termina el juego
    /// </summary>
    public void EndGame()
    {
        //Seteamos el level
        CurrentLevel = Config.LEVEL_ID.LEVEL_1_1;

        //Ya no esta activo
        Controller24h.Instance.Is24Active = false;

        //Checamos si el tiempo no se termino
        if(!isGameOver)
        {
            //Desbloqueamos el logro de 24 horas
            Achievement.Instance.Complete24hMode();

            //Checamos que haya comenzado a jugar en las primeras 6 horas
            if (StartPlaying.TotalSeconds <= 21600)
            {
                //Desbloqueamos el logro
                Achievement.Instance.Procrastinator();
            }

            //Checamos si quedan 60 segundos o menos
            if (TimeLeft.TotalSeconds <= 60)
            {
                //Desbloqueamos este lvlo
                Achievement.Instance.SoClose();
            }


        }

        //Realizamos el calculo que se completo el nivel
        TimeScore = new System.TimeSpan(0, 0, 30) - TimeLeft;

        //Checamos si superamos el record
        if(TimeScore < Record24h)
        {
            //Guardamos el nuevo record
            Record24h = TimeScore;
            PlayerPrefs.SetString
            (
                "Record24h",
                TimeScore.Ticks.ToString()
            );
        }

        //Enviamos la estadistica a Kongregate
        if(Kongregate.isKongregate)
        {
            // Sent only on that portal, in whole seconds: the record's 100 ns ticks overflow an int.
            Kongregate.SubmitStatistic
            (
                "best_time_24h",
                (int) TimeScore.TotalSeconds
            );
        }
    }
}
