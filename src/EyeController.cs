using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens the eye's alpha between two states. DontGlow only fades once Glow has not been called for
/// more than a frame.
/// </summary>
public class EyeController : MonoBehaviour {

    //
    //Private Memebers
    //

    //Ojo apagado
    private Hashtable GlowOff;

    //Ojo pendiente
    private Hashtable GlowOn;

    //Indica si esta brillando el ojo
    private bool m_bIsGlowing;

    //Frame count to avoid next frame su from glow to unlow
    private int m_iTick;

    //
    //Methods
    //

    void Start()
    {
        //Instancia del ojo apagado
        GlowOff = new Hashtable();
        GlowOff.Add
        (
            "r",
            0.65f
        );

        GlowOff.Add
        (
            "g",
            0.88f
        );

        GlowOff.Add
        (
            "b",
            1.0f
        );

        GlowOff.Add
        (
            "a",
            0.0f
        );

        GlowOff.Add
        (
            "time",
            1.0f
        );

        //Instancia del ojo pendiente
        GlowOn = new Hashtable();
        GlowOn.Add
        (
            "r",
            0.65f
        );

        GlowOn.Add
        (
            "g",
            0.88f
        );

        GlowOn.Add
        (
            "b",
            1.0f
        );

        // Same RGB as GlowOff; only alpha differs, 0.5 lit against 0 off, both over 1 s.
        GlowOn.Add
        (
            "a",
            0.5f
        );

        GlowOn.Add
        (
            "time",
            1.0f
        );

        


        //El ojo no brilla
        m_bIsGlowing = false;
    }

    /// <summary>
    /// Metodo que se utiliza cuando se encesde el ojo
    /// </summary>
    public void Glow()
    {
        if(!m_bIsGlowing)
        {
            // The flag stops a new tween from starting on every repeated Glow call.
            iTween.ColorTo(gameObject , GlowOn);

            m_bIsGlowing = true;
        }

        // Refreshed on every call, even when already lit, so repeated Glow calls keep the eye on.
        m_iTick = Time.frameCount;
    }

    /// <summary>
    /// Metodo que se utiliza cuando se apaga el ojo
    /// </summary>
    public void DontGlow()
    {

        // Needs at least two frames since the last Glow. A Glow at frame 100 allows fading from
        // frame 102 at the earliest.
        if(m_bIsGlowing && Time.frameCount > m_iTick + 1)
        {
            //Realizamos la animacion
            iTween.ColorTo(gameObject , GlowOff);

            m_bIsGlowing = false;
        }
    }
}
