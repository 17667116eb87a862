/*
 * Pages a level-select strip horizontally in steps of delta, which is 800 local units. On enable
 * it jumps to the page holding the current level, 20 levels per page. On mouse release it picks a
 * page edge and lerps there each frame until within 0.1 units.
 */
using UnityEngine;

public class ScrollViewControl : MonoBehaviour {
    public GameManagerData gameData;
	public float speedScroll = 0.2f;
    int delta = 800;
	RectTransform _rectTran;
	Vector3 positionBegin;
	float beginMouse;
	Vector3 newPosition;
	bool move;
	void Awake()
	{
		_rectTran=gameObject.GetComponent<RectTransform> ();

	}
	void OnEnable()
	{
        // Integer division chooses the page. Level 24 gives 23 / 20 = 1, so x is -800.
        _rectTran.localPosition = new Vector3(-(gameData.currenLevel - 1) / 20 * delta, _rectTran.localPosition.y, _rectTran.localPosition.z);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			beginMouse=Input.mousePosition.x;
			move=false;
		}

		if(Input.GetMouseButtonUp(0))
		{
			// Snapping only happens while x lies strictly between -3200 and 0.
			if(_rectTran.localPosition.x<0)
			{
				if(_rectTran.localPosition.x>-delta*4)
				{
					if(Input.mousePosition.x<beginMouse)
					{
						// The int cast truncates toward zero. At x = -1000, a leftward drag
						// targets -1600 and any other release targets -800.
						newPosition=new Vector3((int)(_rectTran.localPosition.x/delta)*delta-delta,_rectTran.localPosition.y,_rectTran.localPosition.z);
					}
					else
					{
						newPosition=new Vector3((int)(_rectTran.localPosition.x/delta)*delta,_rectTran.localPosition.y,_rectTran.localPosition.z);
					}
						move=true;
				}
			}
		}
		if(move)
		{
			MoveLerp();
		}
	}

	void MoveLerp()
	{
		if(Mathf.Abs(newPosition.x-_rectTran.localPosition.x)>0.1f)
		{
			_rectTran.localPosition=Vector3.Lerp(_rectTran.localPosition,newPosition,speedScroll*Time.deltaTime);
		}
		else
		{
			move=false;
		}
	}

}
