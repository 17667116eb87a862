/*
 * Randomises and spins one clock. ClockControl sets the hand's start angle and spin speed, plus
 * offset and scale in survival, and turns the hand every frame. ColorClockData swaps the sprites
 * and colours between an idle look and an active look. Restart and RandomSuvival leave the clock
 * in the idle look, while StartClock fires the animator's "start" trigger and shows the active
 * look.
 */
using UnityEngine;

[System.Serializable]
public class ColorClockData
{
    public GameManagerData colorData;

    public SpriteRenderer kim;
    public SpriteRenderer clock;
    public SpriteRenderer intClock;
    public SpriteRenderer center;

    public Sprite[] spriteTarget = new Sprite[2];

    public void DeActiveLock()
    {
        kim.sprite = spriteTarget[0];
        // The background colour cycles with the level: with 5 colours, level 7 uses index (7 − 1)
        // % 5 = 1.
        SetColors(colorData.BackGround[(colorData.currenLevel - 1) % colorData.BackGround.Length], colorData.Clock);
        intClock.gameObject.SetActive(false);
    }

    public void ActiveLock()
    {
        kim.sprite = spriteTarget[1];
        intClock.gameObject.SetActive(true);
        SetColors(colorData.Clock, colorData.ActiveClock);

    }
    public void SetColors(Color backGroundColor, Color clockColor)
    {

        clock.color = clockColor;
        kim.color = backGroundColor;
        intClock.color = backGroundColor;
        center.color = backGroundColor;
    }
}

public class ClockControl : MonoBehaviour
{

    public ColorClockData clockData;
    public Vector2 randomSpeed;
    public Vector2 randomScale;
    public Vector3 scaleBegin;

    public float speed = 4.0f;
    private float _speed = 0;
    private Animator anima;


    void Awake()
    {
        anima = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        RotationCloc();
    }

    public void Restart()
    {
        RandomAngle();
        clockData.DeActiveLock();
    }
    private void RandomAngle()
    {
        clockData.kim.transform.eulerAngles = new Vector3(clockData.kim.transform.eulerAngles.x, clockData.kim.transform.eulerAngles.y, Random.Range(0, 360));
        // Mathf.Sign gives +1 or −1, and +1 when Random.value is exactly 0.5, so the hand turns
        // either way at speed times a factor drawn between randomSpeed.x and randomSpeed.y.
        _speed = speed * Mathf.Sign(Random.value - 0.5f) * Random.Range(randomSpeed.x, randomSpeed.y);
    }

    private void RandomScale()
    {
        float deltaScale = Random.Range(randomScale.x, randomScale.y);
        transform.localScale = new Vector3(deltaScale * scaleBegin.x, deltaScale * scaleBegin.y, scaleBegin.z);
    }
    public void RandomSuvival(float deltaCenter, SpriteRenderer backGround)
    {
        float delta = Random.Range(-deltaCenter, deltaCenter);
        // The same delta moves x and y, so the shift is diagonal, and it adds to the current
        // position rather than replacing it.
        transform.position = new Vector3(transform.position.x + delta, transform.position.y + delta, transform.position.z);
        RandomScale();
        RandomAngle();
        clockData.DeActiveLock();
        // Overrides the colours DeActiveLock just set, so the dial matches the colour of the given
        // background renderer.
        clockData.SetColors(backGround.color, clockData.colorData.Clock);

    }

    private void RotationCloc()
    {
        // Each frame the turn is _speed × Time.deltaTime, so _speed is in degrees per second and
        // its sign sets the direction.
        clockData.kim.transform.Rotate(clockData.kim.transform.forward * _speed * Time.deltaTime);
    }

    public void DestroyClock()
    {
        gameObject.SetActive(false);
    }

    public void StartClock()
    {
        anima.SetTrigger("start");
        clockData.ActiveLock();

    }
}
