/*
 * Makes a platform light pulse between a dim and a brighter alpha of the same RGB tint, using
 * iTween colour tweens. Start builds both tween argument tables and calls Change. Change switches
 * to the other state and reschedules itself through Invoke at a random 1 to 4 second interval, and
 * stops once the parent's GoalController reports a collision.
 */
using UnityEngine;
using System.Collections;

public class PlatformLightEffect : MonoBehaviour {

    //
    //Private Members
    //
    Hashtable argsFade;

    Hashtable argsShow;

    float m_fTime = 1.0f;

    void Start ()
    {
        


        argsFade = new Hashtable();
        argsFade.Add
        (
            "r",
            0.65f
        );

        argsFade.Add
        (
            "g",
            0.88f
        );

        argsFade.Add
        (
            "b",
            1.0f
        );

        argsFade.Add
        (
            "a",
            0.2f
        );

        // The value 1.0 is boxed into the table here, so later random values of m_fTime only
        // change the wait between changes, not the tween length.
        argsFade.Add
        (
            "time",
            m_fTime
        );

        argsShow = new Hashtable();
        argsShow.Add
        (
            "r",
            0.65f
        );

        argsShow.Add
        (
            "g",
            0.88f
        );

        argsShow.Add
        (
            "b",
            1.0f
        );

        argsShow.Add
        (
            "a",
            0.5f
        );

        argsShow.Add
        (
            "time",
            m_fTime
        );
        
        Change();
    }
    
    public void Change()
    {
        if(!transform.parent.GetComponent<GoalController>().isColliding)
        {
            // Exact float comparison on the colour the ColorTo tweens set: any alpha other than
            // 0.2 fades, including a tween caught mid-way.
            if(renderer.material.color.a == 0.2f)
            {
                iTween.ColorTo
                (
                    gameObject,
                    argsShow
                );
                
            }
            else
            {
                iTween.ColorTo
                (
                    gameObject,
                    argsFade
                );
                
            }

            m_fTime = Random.Range(1.0f , 4.0f );
            // Nothing here restarts the loop: once isColliding is true when Change runs, it is not
            // invoked again.
            Invoke("Change" , m_fTime );
        }
    }
}
