/*
 * Shows one of three story sequences, each on its own camera, as a navigable view. A caller sets
 * StoryType, and optionally WatchingFromMenu, before activating the view. ActivateView enables the
 * matching camera, starts that camera's story controller, records the story in PlayerPrefs and
 * makes sure the theme music is playing. StoryEnd stops the named tweens and changes the view
 * once. DeactivateView moves all three cameras back to where Start found them and disables them.
 */
using UnityEngine;

public class StoryView : GameView
{
    public enum eSTORY
    {
        INTRO,
        ENDING,
        GAME_OVER
    }

    public GameView MainMenu;
    public GameView SelectLevel;
    public GameView Movies;
    public Camera Intro;
    public Transform IntroMoveTo;
    public Camera Ending;
    public Transform EndingMoveTo;
    public Camera GameOver;
    public Transform GameOverMoveTo;
	
    /// <summary>
    /// Read only by ActivateView. If it is never set, it holds the enum default, INTRO.
    /// </summary>
    private eSTORY eCurrentStory;
    public eSTORY StoryType { set { eCurrentStory = value; } }

    /// <summary>
    /// Captured in Start and restored in DeactivateView, so a camera moved during a story is back
    /// in place for the next activation.
    /// </summary>
    private Vector3 m_v3OriginalIntroPosition;
    private Vector3 m_v3OriginalEndingPosition;
    private Vector3 m_v3OriginalGameOverPosition;

    /// <summary>
    /// Guards StoryEnd so that the view changes only once per activation. ActivateView clears it.
    /// </summary>
    private bool m_bDoneStory;

    /// <summary>
    /// Chooses StoryEnd's destination. Only Start sets it back to false, so a true value lasts
    /// across activations until it is set again.
    /// </summary>
    private bool m_bWatchingFromMenu;
    public bool WatchingFromMenu { set { m_bWatchingFromMenu = value; } }

	void Start () 
    {
        m_v3OriginalIntroPosition = Intro.transform.position;
        m_v3OriginalEndingPosition = Ending.transform.position;
        m_v3OriginalGameOverPosition = GameOver.transform.position;

        m_bDoneStory = false;

        m_bWatchingFromMenu = false;
	}

    public override void ActivateView()
    {
        base.ActivateView();

        // Enables the camera for the current story and calls ActivateView on that camera's own
        // controller component.
        switch (eCurrentStory)
        {
            case eSTORY.INTRO:
                Intro.enabled = true;
                Intro.GetComponent<IntroStoryController>().ActivateView();
                break;
            case eSTORY.ENDING:
                Ending.enabled = true;
                Ending.GetComponent<EndingStoryController>().ActivateView();
                break;
            case eSTORY.GAME_OVER:
                GameOver.enabled = true;
                GameOver.GetComponent<GameOverStoryController>().ActivateView();
                break;
        }

        // The key comes from the enum name, so ENDING gives "ENDING MOVIE". Renaming an enum
        // member changes the saved key.
        PlayerPrefs.SetInt(eCurrentStory + " MOVIE", 1);
        m_bDoneStory = false;

        // Checked first so that a theme that is already playing is not restarted.
        if ( ! AudioController.IsPlaying("Theme"))
        {
            AudioController.PlayMusic("Theme");
        }
    }

    public override void DeactivateView()
    {
        base.DeactivateView();

        Intro.transform.position = m_v3OriginalIntroPosition;
        Ending.transform.position = m_v3OriginalEndingPosition;
        GameOver.transform.position = m_v3OriginalGameOverPosition;

        Intro.enabled = false;
        Ending.enabled = false;
        GameOver.enabled = false;
    }

    public void StoryEnd()
    {
        // Stops these tweens by name so that no story animation keeps running after the view
        // changes.
        iTween.StopByName("SaceMeteor");
        iTween.StopByName("ScaleContainer");
        iTween.StopByName("MoveMeteor");
        iTween.StopByName("ScaleCloud3");
        iTween.StopByName("ScaleBackCloud3");
        iTween.StopByName("ScaleCloud4");
        iTween.StopByName("ScaleBackCloud4");
        iTween.StopByName("ScaleCloud5");
        iTween.StopByName("ScaleBackCloud5");
        iTween.StopByName("ScaleCloud6");
        iTween.StopByName("ScaleBackCloud6");
        iTween.StopByName("ScaleCloud7");
        iTween.StopByName("ScaleBackCloud7");
        iTween.StopByName("ScaleCloud8");
        iTween.StopByName("ScaleBackCloud8");
        iTween.StopByName("ScaleAgainCloud3");
        iTween.StopByName("ScaleBackAgainCloud3");
        iTween.StopByName("ScaleAgainCloud4");
        iTween.StopByName("ScaleBackAgainCloud4");
        iTween.StopByName("ScaleAgainCloud5");
        iTween.StopByName("ScaleBackAgainCloud5");
        iTween.StopByName("ScaleAgainCloud6");
        iTween.StopByName("ScaleBackAgainCloud6");
        iTween.StopByName("ScaleAgainCloud7");
        iTween.StopByName("ScaleBackAgainCloud7");
        iTween.StopByName("ScaleAgainCloud8");
        iTween.StopByName("ScaleBackAgainCloud3");
        iTween.StopByName("ScaleCloud2");
        iTween.StopByName("ScaleCloud1");
        iTween.StopByName("ScaleBackCloud1");
        iTween.StopByName("ScaleBackCloud2");
        iTween.StopByName("ScaleMeteor");
        iTween.StopByName("MoveMeteor");
        // After the first call, repeat calls do nothing until ActivateView resets the flag, so
        // several end triggers cause only one view change.
        if ( ! m_bDoneStory)
        {
            // A story opened from the movie list returns to Movies. Any other story returns to the
            // main menu.
            if (m_bWatchingFromMenu)
            {
                NavigationController.Instance.ChangeView(Movies);
            }
            else
            {
                NavigationController.Instance.ChangeView(MainMenu);
            }

            m_bDoneStory = true;
        }
    }
}
