/*
 * Asset holding tip texts for the win and game-over screens.
 */
using UnityEngine;






[System.Serializable]
public class TipData:ScriptableObject
{
    public string[] winTip;
    public string[] gameOverTip;

}
