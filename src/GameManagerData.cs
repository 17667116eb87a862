using UnityEngine;

/// <summary>
/// Settings asset of the clocks game, shared by its scripts: time per level, colours, clips,
/// sound, and the progress. The highest level reached and the stars are kept in PlayerPrefs;
/// moving to a level above levelUnlock unlocks it.
/// </summary>
public class GameManagerData : ScriptableObject
{
    public float[] timeLevel;
    public bool sound = true;
    public int highScore;

    public Color Clock, ActiveClock;
    public Color[] BackGround;
    public Color colorUiLock, colorUiUnlock, colorUiActive;

    public AudioClip pointClip, clockClip, winClip, gameoverClup;

    private int _currenLevel = 1;

    public int currenLevel
    {
        get { return _currenLevel; }
        set
        {
            _currenLevel = value;
            if (value > levelUnlock)
            {
                levelUnlock = value;
            }
        }
    }
    public int levelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }
    public int star
    {
        get { return PlayerPrefs.GetInt("Star", 0); }
        set { PlayerPrefs.SetInt("Star", value); }
    }
}
