/*
 * Drags a soap sprite with the mouse and sends it back to where it started on release. OnMouseDown
 * turns on the SphereCollider of every sope-sphere, lifts the sprite to sorting order 28 and swaps
 * which colliders are active. OnMouseDrag moves the soap under the cursor while the player is
 * awake and neither numberTwo nor the pause blocks it. OnMouseUp restores the colliders, order 26
 * and Balonciki, and starts MoveFromTo. Touching a sope-sphere trigger reveals it, plays Raste and
 * increments the static KOlkoBalonceta, which ShowerController reads and resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Soap : MonoBehaviour
{
	
	
	/// <summary>
	/// Shared by every Soap and written by ShowerController; it counts trigger entries, so touching
	/// the same sphere twice adds 2.
	/// </summary>
	public static int KOlkoBalonceta;
	public GameObject			soapCollider;
	public GameObject			playCollider;
	public GameObject			eatCollider;
	public GameObject			HeadCollider;
	public GameObject			soapSphere;
	public static bool			_isSoap;
	public GameObject 			EmptySapun;
	public GameObject			ZvukKolajder;
	public GameObject			Balonciki;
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
	private	GameObject[]		spheres;
	
	
	public void Awake ()
	{
		_isSoap				= false;
		// The rest position is taken from the transform in world space at Awake.
		_startPosition		= this.gameObject.transform.position;
		_instantiateCNT		= 0;
		_sopeSpheres		= new List<GameObject>();
		_soapSound			= GetComponent<AudioSource>();
	}
	
	
	
	void OnMouseDown( )
	{
		// A grab stops the soap's way back from the last release.
		if (_retrunToStart != null) StopCoroutine(_retrunToStart);
		MikControl.udarac = true;
		ZvukKolajder.SetActive (true);
		Balonciki.SetActive (false);
		spheres = GameObject.FindGameObjectsWithTag ("sope-sphere");
		foreach (GameObject sfere in spheres) {
			sfere.GetComponent<SphereCollider>().enabled = true;
		}
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 28;
		_screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		_offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z) );
		
		soapCollider.SetActive(true);
		playCollider.SetActive(false);
		eatCollider.SetActive(false);
		HeadCollider.SetActive (false);
		
	}
	
	void OnMouseDrag( )
	{
		if(!Managers.Player.wc.numberTwo && !Managers.Room.OpenPause && Managers.Player.isAwake == true)
		{
			Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
			
			if(_sopeSpheres.Count < 10)
			{
				RaycastHit	hit;
				Ray ray = Camera.main.ScreenPointToRay(mousePos);
				
				if (Physics.Raycast (ray,out hit))
				{
					if(hit.transform.name == "soap-collider" && _instantiateCNT == 0)
					{
					}
					if(_instantiateCNT > 0.0f)
					{
						_instantiateCNT = 3;
					}
				}
				// posWorld is recomputed without _offset, so the soap's pivot jumps to the cursor
				// rather than keeping the grab point.
				Vector3 posWorld = Camera.main.ScreenToWorldPoint(mousePos)+ _offset;
				mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
				posWorld = Camera.main.ScreenToWorldPoint(mousePos);
				this.transform.position = posWorld;
			}
		}
	}
	
	public void OnMouseUp()
	{
		ZvukKolajder.SetActive (false);
		_soapSound.Stop();
		// The return starts from wherever the soap was dropped.
		_retrunToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.position, _startPosition, retrunSpeed) );
		playCollider.SetActive(true);
		eatCollider.SetActive(true);
		HeadCollider.SetActive (true);
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 26;
		Balonciki.SetActive (true);
		MikControl.udarac = true;
		_soapSound.Stop();
	}
	
	public IEnumerator ReturnToStartPostion()
	{
		// Moves only a Time.smoothDeltaTime fraction of the way, once, then waits 0.1 s.
		this.gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _startPosition, Time.smoothDeltaTime);
		
		yield return new WaitForSeconds(0.1f);
	}
	
	private IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
	{
		// t starts at 0.5, so the first fixed step jumps just past halfway. For example, with
		// distance 4, speed 1.3 and fixedDeltaTime 0.02, step is 0.0065 and the remaining half
		// takes about 77 steps, or 1.54 s.
		float step = (speed / (a-b).magnitude) * Time.fixedDeltaTime;
		float t = 0.5f;
		while(t <= 1.0f)
		{
			t += step; 
			objectToMove.position = Vector3.Lerp(a, b, t);
			yield return new WaitForFixedUpdate();        
		}
		objectToMove.position = b;
	}
	
	public void RestSphereList()
	{
		_sopeSpheres.Clear ();
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		
		
		
		if (col.gameObject.tag == "Zvuk") {
			// Checking isPlaying keeps a repeated entry from restarting the sound.
			if (!_soapSound.isPlaying) {
				_soapSound.Play ();
			}
		}
		
		
		
		// Enabling the MeshRenderer is what ShowerController counts as a visible sphere; this also
		// turns on Managers.Room.Tus.
		if (col.gameObject.tag == "sope-sphere") {
			if (ShowerController.MrdaTus == false) {
				Managers.Player.anim.Play ("SapunjaSe");
			}
			KOlkoBalonceta = KOlkoBalonceta +1;
			Managers.Room.Tus.SetActive (true);
			col.GetComponent<MeshRenderer> ().enabled = true;
			col.GetComponent<Animator> ().Play ("Raste");
		
		}
	}
	
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Zvuk") {
			_soapSound.Stop ();
		}
		if (col.gameObject.tag == "NePropadaj") {
			
		}
	}
	
	
	
	
	
	
	
}
