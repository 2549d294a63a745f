using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one view of the scene at a time.
/// </summary>
public class NavigationController : MonoBehaviour {
	public List<GameView> ViewList;
	
	private GameView m_CurrentView;
	
	private static NavigationController instance = null;
	public static NavigationController Instance {
		get { return instance; }
	}
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		// A GameView starts active and only activates again after a deactivation.
		foreach (GameView view in ViewList)
		{
			view.DeactivateView();
		}
		
		StoryView story = null;
		SelectLevelView selectLevel = null;
		foreach (GameView view in ViewList)
		{
			if (view is StoryView) story = (StoryView)view;
			if (view is SelectLevelView) selectLevel = (SelectLevelView)view;
		}
		
		// Coming back to the menu from a level.
		if (story != null && Level.Instance.Ending)
		{
			Level.Instance.Ending = false;
			story.StoryType = StoryView.eSTORY.ENDING;
			Open(story);
		}
		else if (story != null && Level.Instance.GameOver)
		{
			Level.Instance.GameOver = false;
			story.StoryType = StoryView.eSTORY.GAME_OVER;
			Open(story);
		}
		else if (selectLevel != null && Level.Instance.FromInGame)
		{
			Level.Instance.FromInGame = false;
			Open(selectLevel);
		}
		else if (ViewList.Count > 0)
		{
			Open(ViewList[0]);
		}
	}
	
	public void ChangeView(GameView view)
	{
		if (m_CurrentView != null)
		{
			m_CurrentView.DeactivateView();
		}
		Open(view);
	}
	
	private void Open(GameView view)
	{
		m_CurrentView = view;
		view.ActivateView();
	}
}
