/*
 * Loads and runs clock levels. A level is a JSON list of clock positions and scales in Resources,
 * which GetData lays out over this object's children, creating or hiding children as needed.
 * LoadScene and RestartScene pick a random clock to start through Reset and count the level time
 * down in tenths until LoadGameOver. LoadWinGame turns the time left into stars. SuvivalGame
 * instead places clocks at SpawmPoint points, starts no countdown and tracks score and high score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;

public class LevelData
{
    public int[] p = new int[4];
    public int[] s = new int[4];

    public LevelData (Transform _transform)
    {
        // Each array holds {whole x, hundredths of x, whole y, hundredths of y}; z is not stored.
        p = WholeAndHundredths(_transform.position);
        s = WholeAndHundredths(_transform.localScale);

    }
    private int Hundredths(float value)
    {
        // Truncates toward zero, so 1.257 gives 25, and −1.25 gives −25 with a whole part of −1,
        // which DataObject adds back as −1 + −0.25.
        return (int)((value - (int)value) * 100);
    }

    private int[] WholeAndHundredths(Vector3 vector)
    {
        return new int[4] { (int)vector.x, Hundredths(vector.x), (int)vector.y, Hundredths(vector.y) };
    }

}

public class DataObject
{
    public Vector3 position;
    public Vector3 scale;

    public DataObject(int p0, int p1, int p2, int p3, int s0, int s1, int s2, int s3)
    {
        // The fraction was stored times 100, so {1, 25} gives back 1.25.
        position = new Vector3(p0 + p1 / 100f, p2 + p3 / 100f, 0);
        // Scale z is always 2, since the data holds only x and y.
        scale = new Vector3(s0 + s1 / 100f, s2 + s3 / 100f, 2f);
    }
}

public class LevelControl : MonoBehaviour
{
    public GameObject clock;
    public Pont point;
    public GameManagerData gameData;
    public UiControl uiControl;
    public SoundManager1 soundManager;
    public bool suvival;

    /// <summary>
    /// Clocks counted for the current level; Reset picks among the first CountClock children, and
    /// CheckWinGame wins at one or fewer.
    /// </summary>
    [HideInInspector]
    public int CountClock;
    /// <summary>
    /// The clock count from GetData, kept so RestartScene can bring every clock of the level back.
    /// </summary>
    private int CountClockConst;
    public float timeGame;
    public ClockControl currenClock;
    public int Level = 1;
    public string highScorePrefab = "HighScore";
    [HideInInspector]
    public int score = 0;
    [HideInInspector]
    public int star = 0;
    [HideInInspector]
    public int restartStar = 5;



    private SpawmPoint spawmPoint;
    private Transform _transform;

    [ContextMenu("CreatData")]
    public void CreatData()
    {
        
        // GetComponentsInChildren skips inactive objects by default; the loop then saves the first
        // that many children by index.
        int _CountClock = gameObject.GetComponentsInChildren<ClockControl>().Length;
        GameObject _clock;
        LevelData[] data = new LevelData[_CountClock];


        for (int i = 0; i < _CountClock; i++)
        {
            _clock = gameObject.transform.GetChild(i).gameObject;
            data[i] = new LevelData(_clock.transform);
        }
        JsonData dataJSON = JsonMapper.ToJson(data);
        // In the editor this writes Assets/Resources/<Level>.json, which GetData later loads by
        // the level number.
        System.IO.File.WriteAllText(Application.dataPath + "/Resources/" + Level.ToString() + ".json", dataJSON.ToString());

    }

    [ContextMenu("GetData")]
    public void GetData()
    {
        string stringJson = Resources.Load<TextAsset>(Level.ToString()).text;

        JsonData dataJSON = JsonMapper.ToObject(stringJson);

        CountClock = dataJSON.Count;
        CountClockConst = CountClock;

        // Matches the child count to the file: 5 entries and 3 children instantiates 2 clocks,
        // while 5 entries and 7 children disables children 5 and 6.
        if (dataJSON.Count > transform.childCount)
        {
            InstantiteObject(dataJSON.Count - transform.childCount);
        }
        else if (dataJSON.Count < transform.childCount)
        {
            DeActiveGameObject(dataJSON.Count);
        }
        
        for (int i = 0; i < dataJSON.Count; i++)
        {
            int p0 = (int)dataJSON[i]["p"][0];
            int p1 = (int)dataJSON[i]["p"][1];
            int p2 = (int)dataJSON[i]["p"][2];
            int p3 = (int)dataJSON[i]["p"][3];
            int s0 = (int)dataJSON[i]["s"][0];
            int s1 = (int)dataJSON[i]["s"][1];
            int s2 = (int)dataJSON[i]["s"][2];
            int s3 = (int)dataJSON[i]["s"][3];

            DataObject dataObject = new DataObject(p0, p1, p2, p3, s0, s1, s2, s3);
            GameObject _clock = gameObject.transform.GetChild(i).gameObject;
            _clock.SetActive(true);
            _clock.transform.position = new Vector3(dataObject.position.x, dataObject.position.y, 0);
            _clock.transform.localScale = dataObject.scale;
            _clock.GetComponent<ClockControl>().Restart();
        }

    }
    private void InstantiteObject(int countObject)
    {
        for (int i = 0; i < countObject; i++)
        {
            GameObject _clock = Instantiate(clock, transform.position, transform.rotation);
            _clock.transform.SetParent(transform);
        }
    }
    private void DeActiveGameObject(int startChild)
    {
        for (int i = startChild; i < transform.childCount; i++)
        {
            GameObject _game = gameObject.transform.GetChild(i).gameObject;
            if (_game.activeSelf==true)
            {
                _game.SetActive(false);
            }
            

        }
    }

    public void InputControl()
    {
        // Acts only while point is hidden and this object is active; in survival it also brings
        // currenClock back at a random spawn point chosen by its sibling index and re-randomises
        // it.
        if (point.gameObject.activeSelf==false && gameObject.activeSelf==true)
        {
            point.gameObject.SetActive(true);
            point.SetPoint();
            if (suvival)
            {
                currenClock.gameObject.SetActive(true);
                currenClock.transform.position = spawmPoint.GetRandomPoint(currenClock.transform.GetSiblingIndex());
                currenClock.RandomSuvival(spawmPoint.deltaCenter,uiControl.backGround);
            }
            
        }
        
    }

    void Awake()
    {
        _transform = transform;
        spawmPoint = GetComponent<SpawmPoint>();
        
    }

    void Reset()
    {
        // Random.Range with ints excludes the upper bound, so the index runs from 0 to CountClock
        // − 1.
        currenClock = _transform.GetChild(UnityEngine.Random.Range(0, CountClock)).GetComponent<ClockControl>();
        point.currenClock = currenClock;
        currenClock.StartClock();
        point.gameObject.SetActive(false);
        

    }

    public void LoadScene()
    {
        suvival = false;

        // Level must be set before GetData, which loads the file of that number, and Reset must
        // follow GetData because it uses CountClock.
        Level = gameData.currenLevel;

        GetData();
        Reset();
        timeGame = gameData.timeLevel[Level - 1];
        StartCoroutine(UpdateTime());


    }
    public void RestartScene()
    {
        for (int i = 0; i < CountClockConst; i++)
        {
            GameObject _clock = _transform.GetChild(i).gameObject;
            _clock.SetActive(true);
            _clock.GetComponent<ClockControl>().Restart();
        }
        // The count is put back first, so Reset picks among all the clocks again.
        CountClock = CountClockConst;
        Reset();
        timeGame = gameData.timeLevel[Level - 1];
        StartCoroutine(UpdateTime());
    }
    public void LoadGameOver()
    {

        uiControl.GameOver();
        if (suvival)
        {
            SetHighScore();

        }
        // Disabling this object also stops its running coroutines, including the countdown.
        gameObject.SetActive(false);
    }
    private void SetHighScore()
    {
        if (suvival && gameData.highScore < score)
        {
            gameData.highScore = score;


        }
    }

    public void LoadWinGame()
    {
        // Two seconds per star: 5.3 s left gives (int)2.65 = 2 stars, 7 s gives 3, and under 2 s
        // still gives 1.
        star = Mathf.Clamp((int)(timeGame / 2), 1, 3);
        uiControl.WinGame();
        gameData.star += star;

    }


    public void CheckWinGame()
    {
        // The level counts as won when one clock or none is left, i.e. the last one was tapped.
        // Survival puts every clock back, so it has no win.
        if (CountClock <= 1 && !suvival)
        {
            LoadWinGame();
        }
    }

    public IEnumerator UpdateTime()
    {
        yield return new WaitForSeconds(0.1f);
        // Removes a tenth and snaps to tenths: 3.0 becomes 2.9, and 2.95 becomes (int)28.5 / 10 =
        // 2.8.
        timeGame = (int)(timeGame * 10 - 1) / 10f;
        if (timeGame <= 0)
        {
            point.gameObject.SetActive(false);
            uiControl.uiData.TimeGame.text = "0";
            StopAllCoroutines();
            LoadGameOver();
        }
        else
        {
            uiControl.uiData.TimeGame.text = timeGame.ToString();
            // Each tick starts a fresh coroutine for the next one; StopAllCoroutines above ends
            // the chain.
            StartCoroutine(UpdateTime());
        }
    }


    public void SuvivalGame()
    {
        // Grows the children to at least spawmPoint.active; the first that many go to their spawn
        // points and are re-randomised, and the rest are disabled.
        if (_transform.childCount < spawmPoint.active)
        {
            InstantiteObject(spawmPoint.active - _transform.childCount);
        }

        for (int i = 0; i < _transform.childCount; i++)
        {
            GameObject _clock = _transform.GetChild(i).gameObject;

            if (i < spawmPoint.active)
            {
                _clock.SetActive(true);
                _clock.transform.position = spawmPoint.Points[i];
                _clock.GetComponent<ClockControl>().RandomSuvival(spawmPoint.deltaCenter, uiControl.backGround);
            }
            else
            {
                _clock.SetActive(false);
            }
        }
        CountClock = spawmPoint.active;
        Reset();

        suvival = true;
        score = 0;
        // AddScore(0) only refreshes the score text; in survival the time label shows the high
        // score instead.
        AddScore(0);
        uiControl.uiData.TimeGame.text = gameData.highScore.ToString();
}
    public void AddScore(int addScore)
    {
        score += addScore;
        uiControl.uiData.Score.text = score.ToString();
    }
}
