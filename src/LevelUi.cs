using UnityEngine;


public class LevelUi : MonoBehaviour {
	public int chapter;
	[HideInInspector]
	public int level;
	public LevelUiData uiData;
	public UiControl uiControl;

	
	void Awake()
	{ 
	// Level number comes from chapter and position among siblings, e.g. chapter 2, sibling index 3
	// gives level 24. Reordering children renumbers levels.
	level=(chapter-1)*20+this.transform.GetSiblingIndex()+1;
		uiData.textLevel.text=level.ToString();

	}
	void OnEnable()
	{
		uiData.textLevel.color=uiControl.backGround.color;
		// Levels above levelUnlock are shown locked.
		if(level<uiData.data.levelUnlock)
		{
			uiData.UnLockLevel ();
			uiData.StarBackGround.gameObject.SetActive(true);
			uiData.starIma.color=uiControl.gameData.Clock;
			uiData.StarBackGround.color=uiControl.backGround.color;
		}

			else if(level==uiData.data.levelUnlock)
		{
			uiData.ActiveLevel();
			uiData.StarBackGround.gameObject.SetActive (false);
			
		}
		else
			uiData.LockLevel ();
	}

	public void ButtonLevel()
	{
		// The chosen level is written to shared data before loading so the gameplay scene reads
		// it; a level picked here starts with no score.
		uiData.data.currenLevel=level;
		uiControl.control.score=0;
		uiControl.LoadGamePlay ();
	}

}
