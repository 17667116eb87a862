/*
 * Holds one level button's widgets and recolours them for locked, unlocked or current level using
 * GameManagerData colours. Only the locked state disables the button.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class LevelUiData  {
    public GameManagerData data;
    public Image levelIma, StarBackGround, starIma;
	public Text textLevel;
	public Button button;

    public void LockLevel()
    {
        button.enabled = false;
        levelIma.color = data.colorUiLock;
    }
    public void UnLockLevel()
    {
        button.enabled = true;
        levelIma.color = data.colorUiUnlock;
    }
    public void ActiveLevel()
    {
        button.enabled = true;
        levelIma.color = data.colorUiActive;
    }
}
