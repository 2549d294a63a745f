/*
 * Menu view that rechecks its three movie buttons each time it is shown, and returns to
 * PreviousView when the Android back button is pressed.
 */
using UnityEngine;

public class MoviesView : GameView {
	
	public GameView PreviousView;
	public WatchMovieButton IntroButton;
	public WatchMovieButton EndingButton;
	public WatchMovieButton GameOverButton;
	
	public override void ActivateView ()
	{
        base.ActivateView();
        // The check runs on every activation, so the result is never cached.
        IntroButton.CheckButtonEnabled();
        EndingButton.CheckButtonEnabled();
        GameOverButton.CheckButtonEnabled();
	}
	
	public override void DeactivateView ()
	{
		base.DeactivateView ();
	}

    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        NavigationController.Instance.ChangeView(PreviousView);
    }
}
