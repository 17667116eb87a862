/*
 * Moves a point from the current clock and hands play to the next clock it touches. SetPoint puts
 * it on the current clock, takes the clock's kim up vector as the travel axis, and destroys that
 * clock. Touching another clock makes it current, starts it, scores one, lowers CountClock and
 * checks for a win, then hides the point. Leaving the view ends the game.
 */
using UnityEngine;

public class Pont : MonoBehaviour {
    [HideInInspector]
    public ClockControl currenClock;
    public LevelControl control;
    public Animator longScore;
    public Animator quickScore;
    public SoundManager1 soungMana;
    public float speed = 5f;
    Vector3 _axis;
    Transform _transform;
    Vector3 beforClock;
    void Awake()
    {
        _transform = transform;
    }
    void OnEnable()
    {
        soungMana.PlayAudio(soungMana.gameData.pointClip);
    }
    void Update()
    {
        PointMove();
        CheckPoint();
    }
    public void SetPoint()
    {
        _transform.position = currenClock.transform.position;
        _axis = currenClock.clockData.kim.transform.up;
        beforClock = currenClock.gameObject.transform.position;
        currenClock.DestroyClock();
    }
    void PointMove()
    {
        // Moves speed units per second along the stored axis.
        _transform.Translate(_axis * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        soungMana.PlayAudio(soungMana.gameData.clockClip);
        currenClock = coll.gameObject.GetComponent<ClockControl>();
        control.currenClock = currenClock;
        currenClock.StartClock(); 
        control.AddScore(1);
        control.CountClock--;
        control.CheckWinGame();
        _transform.gameObject.SetActive(false);

    }
    
    void CheckPoint()
    {
        // Half the view width is orthographicSize times the aspect ratio. For example, size 5 at
        // 1920x1080 gives about 8.9.
        if (
            Mathf.Abs(_transform.position.x) > (Camera.main.orthographicSize * Screen.width / Screen.height)||
            Mathf.Abs(_transform.position.y)>Camera.main.orthographicSize
            )
        {
            control.LoadGameOver();
            this.gameObject.SetActive(false);
        }
    }
}
