/*
 * A second draggable soap that, unlike Soap, spawns sope-sphere copies itself while it is dragged
 * over an object named soap-collider. OnMouseDown drops destroyed spheres from its list, plays the
 * sound, records the grab offset and swaps which colliders are active. OnMouseDrag moves the soap
 * and may spawn a sphere. OnMouseUp turns soapCollider off, restores the other colliders and the
 * sorting order, and starts MoveFromTo back to the position saved in Awake. _sopeSpheres caps
 * spawning at 10 listed spheres until RestSphereList clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Soap1 : MonoBehaviour
{
	
	
	

	public GameObject			soapCollider;
	public GameObject			playCollider;
	public GameObject			eatCollider;
	public GameObject			HeadCollider;
	public GameObject			soapSphere;
	/// <summary>
	/// Static, so it is shared by every Soap1 and separate from Soap._isSoap; Awake sets it false
	/// and the first spawn sets it true.
	/// </summary>
	public static bool			_isSoap;
	public GameObject 			EmptySapun;
	public GameObject			soapClone;
	private Vector3				_startPosition;
	private Vector3				_screenPoint;
	private Vector3				_offset;
	private Coroutine			_retrunToStart;
	private List<GameObject>	_sopeSpheres;
	private float				_instantiateCNT;
	private GameObject			_sphere;
	private AudioSource			_soapSound;
	public float				retrunSpeed = 1.3f;
	
	
	public void Awake ()
	{
		_isSoap				= false;
		_startPosition		= this.gameObject.transform.position;
		_instantiateCNT		= 0;
		_sopeSpheres		= new List<GameObject>();
		_soapSound			= GetComponent<AudioSource>();
	}
	
	
	
	void OnMouseDown( )
	{
		// A grab stops the soap's way back, and the spheres the shower washed away no longer count.
		if (_retrunToStart != null) StopCoroutine(_retrunToStart);
		// Unity's overloaded == treats destroyed objects as null, so RemoveAll drops the spheres
		// the shower has removed.
		_sopeSpheres.RemoveAll(s => s == null);
		if (Managers.Player.wc.numberTwo == false && Managers.Player.isAwake == true) {
			_soapSound.Play ();
		}
		_screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		_offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z) );
		
		soapCollider.SetActive(true);
		playCollider.SetActive(false);
		eatCollider.SetActive(false);
		HeadCollider.SetActive (false);
		// Sorting order 1 while the soap is held; release sets it back to 0.
		gameObject.GetComponent< SpriteRenderer > ().GetComponent<Renderer>().sortingOrder= 1;
		
	}
	
	void OnMouseDrag( )
	{
		if(!Managers.Player.wc.numberTwo && !Managers.Room.OpenPause && Managers.Player.isAwake == true)
		{
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
			
			// With 10 spheres listed the whole body is skipped, so the soap also stops following
			// the cursor until the next grab prunes the list.
			if(_sopeSpheres.Count < 10)
			{
				RaycastHit	hit;
				Ray ray = Camera.main.ScreenPointToRay(mousePos);
				
				// The cursor ray must hit an object named soap-collider, which OnMouseDown has
				// just activated.
				if (Physics.Raycast (ray,out hit))
				{
					if(hit.transform.name == "soap-collider" && _instantiateCNT == 0)
					{
						
						Debug.Log("DrugiSapun");
						Managers.Player.anim.Play("SapunjaSe");
						
						// roll is 0..9, so the values 4 to 9 spawn a sphere, about 6 in 10 frames
						// over soap-collider; SapunjaSe plays on every such frame either way.
						int roll = Random.Range(0, 10);
						if(roll > 3)
						{
							// The sphere is placed 0.4 in front of the soap on z, placed under
							// EmptySapun and shrunk to 0.3. _sopeSpheres counts it for the
							// fewer-than-10 limit.
							_sphere = Instantiate(soapSphere, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,this.gameObject.transform.position.z-0.4f), this.gameObject.transform.rotation);
							_sphere.transform.parent = EmptySapun.transform;
							_sphere.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
							_sopeSpheres.Add(_sphere);
							_isSoap = true;
						}
					}
					if(_instantiateCNT > 0.0f)
					{
						_instantiateCNT = 3;
					}
				}
				
				// posWorld is rebuilt without _offset, so the pivot snaps to the cursor.
				Vector3 posWorld = Camera.main.ScreenToWorldPoint(mousePos)+ _offset;
				mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
				posWorld = Camera.main.ScreenToWorldPoint(mousePos);
				this.transform.position = posWorld;
			}
		}
	}
	
	public void OnMouseUp()
	{
		gameObject.GetComponent< SpriteRenderer > ().GetComponent<Renderer>().sortingOrder = 0 ;
		_soapSound.Stop();
		_retrunToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed) );
		// Unlike Soap, release turns soapCollider off, so spawning needs a new grab.
		soapCollider.SetActive(false);
		playCollider.SetActive(true);
		eatCollider.SetActive(true);
		HeadCollider.SetActive (true);
		
	}
	
	public IEnumerator ReturnToStartPostion()
	{
		// Takes one partial step toward the rest position, then waits 0.1 s.
		this.gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
		
		yield return new WaitForSeconds(0.1f);
	}
	
	private IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
	{
		// t starts at 0.3, so the first step jumps about a third of the way. For example, with
		// distance 2, speed 1.3 and fixedDeltaTime 0.02, step is 0.013 and the remaining 0.7 takes
		// about 54 steps, or 1.08 s.
		float step = (speed / (a-b).magnitude) * Time.fixedDeltaTime;
		float t = 0.3f;
		while(t <= 1.0f)
		{
			t += step; // Goes up to 1, incrementing by step each time
			objectToMove.position = Vector3.Lerp(a, b, t); // Move objectToMove closer to b
			yield return new WaitForFixedUpdate();         // Leave the routine and return here in the next fixed update
		}
		objectToMove.position = b;
	}
	
	public void RestSphereList()
	{
		_sopeSpheres.Clear ();
	}

	void OnTriggerEnter(Collider col){
		// Entering a NePropadaj trigger only logs a message.
		if (col.gameObject.tag == "NePropadaj") {
			print ("nepropadaj");
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "NePropadaj") {
		}
	}
	
	
}
