/*
 * Whenever enabled, shows Lock while levelUnlock is below the chapter's first level, (chapter − 1)
 * × 20 + 1, which is 21 for chapter 2.
 */
using UnityEngine;


public class ChapterControl : MonoBehaviour
{

    public GameObject Lock;
    public GameManagerData gameData;
    public int chapter = 1;


    private void OnEnable()
    {

        Lock.SetActive(gameData.levelUnlock < (chapter - 1) * 20 + 1);

    }

}
