using UnityEngine;

public class RandomizeTotem : MonoBehaviour {

    //
    //Private Members
    //

    //Totem a mostrar
    private int m_iTotemNumber;

    //
    //Public Members
    //
    public GameObject Totem_1;
    public GameObject Totem_2;
    public GameObject Totem_3;


    void Awake()
    {
        //Declaramos cual sera el totem a mostrar
        m_iTotemNumber = Random.Range(1,4);

        //Checamos cual es el totem a mostrar
        if(m_iTotemNumber == 1)
        {
            Totem_2.SetActiveRecursively(false);
            Totem_3.SetActiveRecursively(false);
        }

        if(m_iTotemNumber == 2)
        {
            Totem_1.SetActiveRecursively(false);
            Totem_3.SetActiveRecursively(false);
        }

        if(m_iTotemNumber == 3)
        {
            Totem_1.SetActiveRecursively(false);
            Totem_2.SetActiveRecursively(false);
        }
    }

    
}
