/*
 * Shows a check mark next to the current language, English or Portuguese, by setting sprite alpha;
 * showing one mark hides the other. Update repeats the ActivateView check every frame, so the mark
 * follows a language change at once. DeactivateView clears only the mark of the current language.
 * Any other language leaves both marks unchanged.
 */
using UnityEngine;

public class SelectLanguageView : GameView {

    
    #region Properties
    
    public GameView PreviousView;
    
    public UISprite CheckEnglish;
    public UISprite CheckPortuguese;
    
    #endregion
    
    #region MainMethods
    
     public override void ActivateView()
    {
        base.ActivateView();
        
        if(Localization.instance.currentLanguage == "English")
        {
            // The alpha is written as 255 for the visible mark and 0 for the hidden one.
            CheckEnglish.alpha = 255;
            CheckPortuguese.alpha = 0;
        }
        if(Localization.instance.currentLanguage == "Portuguese")
        {
            CheckPortuguese.alpha = 255;
            CheckEnglish.alpha = 0;
        }
    }
    
    public override void DeactivateView()
    {
        base.DeactivateView();
        if(Localization.instance.currentLanguage == "English")
        {
            // Only the current language's mark is cleared; the other mark is already at 0 from the
            // last check.
            CheckEnglish.alpha = 0;
        }
        if(Localization.instance.currentLanguage == "Portuguese")
        {
            CheckPortuguese.alpha = 0;
        }
    }
    
	public void Update()
	{
         if(Localization.instance.currentLanguage == "English")
        {
            CheckEnglish.alpha = 255;
            CheckPortuguese.alpha = 0;
        }
        if(Localization.instance.currentLanguage == "Portuguese")
        {
            CheckPortuguese.alpha = 255;
            CheckEnglish.alpha = 0;
        }
	}
    
    public override void AndroidBackButton()
    {
        base.AndroidBackButton();
        NavigationController.Instance.ChangeView(PreviousView);
    }    
    #endregion    
}
