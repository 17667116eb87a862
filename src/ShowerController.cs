/*
 * Lets the player drag a running shower sideways at a fixed height, then judges the washing when
 * it is released. OnMouseDown starts the sound and particles and records the grab offset.
 * OnMouseDrag moves the object, spawns Unistivac copies and calls IncWCValue(3) on each frame.
 * OnMouseUp counts the sope-sphere objects whose MeshRenderer is on, may pay coins, and starts
 * three coroutines: ProveriJosJednom recounts after 1.2 seconds, Brojac checks after 2 seconds,
 * and MoveFromTo glides the shower back. The static MrdaTus tells Soap that a drag is in progress,
 * and the static Soap.KOlkoBalonceta is read and reset here.
 */
using UnityEngine;
using System.Collections;

public class ShowerController : MonoBehaviour
{
	
	/// <summary>
	/// Latest count of sope-sphere objects with an enabled MeshRenderer; OnMouseUp and
	/// ProveriJosJednom recompute it and Brojac reads it.
	/// </summary>
	int BrojacSapun =0 ;
	public ParticleSystem	emit;
	
	public Soap				soap;
	/// <summary>
	/// True from the first drag frame until release; while it is set, Soap.OnTriggerEnter skips its
	/// SapunjaSe animation.
	/// </summary>
	public static bool		MrdaTus;
	//novcici
	public Animator         Novcici;
	public Animator         Novcici1;
	public Animator         Novcici2;

	private Vector3			_startPosition;
	private Vector3			_screenPoint;
	private Vector3			_offset;
	private Coroutine		_retrunToStart;
	private float			_removeCNT;
	
	private AudioSource		_showerSound;
	public	GameObject		Unistivac;
	private	GameObject[]	spheres;

	public float retrunSpeed = 1.3f;

	

	
	public void Awake ()
	{
		BrojacSapun = 0;
		// The rest position is fixed here rather than read from the transform; MoveFromTo and
		// ReturnToStartPostion put the shower back to it.
		_startPosition		= new Vector3(-3.76f,1.604f,-8.01f);
		_removeCNT			= 0;
		_showerSound		= GetComponent<AudioSource>();
	}

	public void Start()
	{
		gameObject.GetComponent<Animator>().enabled = true;
	}



	void OnMouseDown( )
	{
		MikControl.udarac = true;
		// A new grab cancels the pending Brojac check from the last release; this works only
		// because OnMouseUp starts Brojac by its string name.
		StopCoroutine ("Brojac");
		// ...and the shower's way back from that release, which would pull against the drag.
		if (_retrunToStart != null) StopCoroutine (_retrunToStart);
		// After this the Animator stays off; only Start turns it on.
		gameObject.GetComponent<Animator>().enabled = false;
		_showerSound.Play ();
		emit.enableEmission = true;
		_screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The offset is the object position minus the cursor's world point at the object's screen
		// depth, so the drag keeps the grabbed point under the cursor instead of snapping the
		// pivot to it.
		_offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z) );
		Instantiate(Unistivac, new Vector3(this.transform.position.x, this.transform.position.y, -20.0f) , Quaternion.identity);
		if (Managers.Player.isAwake == true) {
			Managers.Player.anim.Play ("KupaSe");
		}
	}
	
	
	void OnMouseDrag( )
	{
		MrdaTus = true;
		
		if (!Managers.Room.OpenPause)
		{
			
			
			
			Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
			Vector3 posWorld = Camera.main.ScreenToWorldPoint(pos)+ _offset;
			// A clamp from 3.3 to 3.3 pins the height at 3.3, and x is held to -3.71..-2.5; for
			// example, a cursor world x of -5 puts the shower at -3.71.
			posWorld.y = Mathf.Clamp(posWorld.y, 3.3f, 3.3f);
			posWorld.x = Mathf.Clamp(posWorld.x, -3.71f, -2.5f);
			
			this.transform.position = posWorld;
			
			// The integer Random.Range excludes its upper bound, so roll is 0..9; the values 0, 1
			// and 2 spawn a copy, about 3 drag frames in 10.
			int		roll = Random.Range(0, 10);
			if(roll<3)
			{
				Instantiate(Unistivac, new Vector3(posWorld.x, posWorld.y, -4.6f), Quaternion.identity);
				
			}
			
			Managers.Player.wc.IncWCValue (3);
			// Because it is zeroed first, _removeCNT ends each drag frame equal to that frame's
			// deltaTime.
			_removeCNT = 0;
			_removeCNT+= Time.deltaTime;
			
		}
		
		
		
		
		
	}
	
	public void OnMouseUp() {
		// Coins need more than 3 sope-sphere trigger entries counted by Soap, along with the other
		// two conditions.
		if (Soap.KOlkoBalonceta > 3 && Managers.Player.wc.value <= 100 && Managers.Player.isAwake == true) {
			Debug.Log ("GDeSI");
			Managers.Coin.AddCoins (3);
			Novcici.SetInteger ("Moze",1);
			Novcici1.SetInteger ("Moze",2);
			Novcici2.SetInteger ("Moze",3);

		}
		MikControl.udarac = true;
		spheres = GameObject.FindGameObjectsWithTag ("sope-sphere");
		BrojacSapun =0;
		// In this pass, visible spheres add one and hidden ones subtract one, and each visible
		// sphere restarts SapunjaSe; the count is zeroed and rebuilt after the particles stop.
		foreach (GameObject sfera in spheres) {
			if(sfera.GetComponent<MeshRenderer>().enabled ==true){
				BrojacSapun ++;
				Managers.Player.anim.Play ("SapunjaSe");
			}else{
				BrojacSapun --;
			}
		}
		_showerSound.Stop();
		emit.enableEmission = false;
		
		
		
		soap.RestSphereList();
		
		ParticleCollider.soapInWater = false;
		MrdaTus = false;
		BrojacSapun =0;
		spheres = GameObject.FindGameObjectsWithTag ("sope-sphere");
		foreach (GameObject sfera in spheres) {
			if(sfera.GetComponent<MeshRenderer>().enabled ==true){
				BrojacSapun ++;
			}
		
		}
		// Both are started by string name, so OnMouseDown's StopCoroutine("Brojac") can cancel
		// Brojac, but nothing cancels ProveriJosJednom.
		StartCoroutine ("ProveriJosJednom");
		StartCoroutine ("Brojac");
		_retrunToStart = StartCoroutine(MoveFromTo(gameObject.transform, gameObject.transform.localPosition, _startPosition, retrunSpeed) );
		
	}
	IEnumerator ProveriJosJednom()
	{
		// Recounting after 1.2 seconds reflects what the water left. No visible spheres plays
		// kupanjac and zeroes KOlkoBalonceta; otherwise the count is set to 1, so the next payout
		// needs three more soap entries to exceed 3.
		yield return new WaitForSeconds (1.2f);
		BrojacSapun =0;
		spheres = GameObject.FindGameObjectsWithTag ("sope-sphere");
		foreach (GameObject sfera in spheres) {
			if(sfera.GetComponent<MeshRenderer>().enabled ==true){
				BrojacSapun ++;
			}
			
		}
		if (Managers.Player.isAwake == true) {
			if(BrojacSapun <1  )
			{
				Managers.Player.anim.Play ("kupanjac");
				Soap.KOlkoBalonceta = 0;
			}else{
				Soap.KOlkoBalonceta = 1;
				Managers.Player.anim.Play ("WcIdle");
			}
		}
	}


	/// <summary>
	/// Snaps straight to the rest position with no easing.
	/// </summary>
	public IEnumerator ReturnToStartPostion()
	{
		this.gameObject.transform.localPosition = _startPosition;
		
		yield return new WaitForSeconds(0.1f);
	}
	
	
	IEnumerator MoveFromTo(Transform objectToMove,Vector3 a,Vector3 b, float speed)
	{
		// The third argument is replaced here, so the shower always returns to _startPosition in
		// local coordinates.
		b = _startPosition;
		// The duration comes out as distance / (2.5 × speed) whatever fixedDeltaTime is. For
		// example, with speed 1.3, distance 2 and fixedDeltaTime 0.02, step is 0.0325, about 31
		// fixed steps or 0.62 s. A zero distance gives an infinite step, and Lerp clamps it to b
		// in one pass.
		float step = (speed / (a-b).magnitude) * (Time.fixedDeltaTime *2.5f );
		float t = 0;
		while(t <= 1.0f)
		{
			t += step; // Goes from 0 to 1, incrementing by step each time
			objectToMove.localPosition = Vector3.Lerp(a, b, t); // Move objectToMove closer to b
			yield return new WaitForFixedUpdate();         // Leave the routine and return here in the next fixed update
		}
		objectToMove.localPosition = b;
	}


	public void Stvori()
	{
		// Spawns a Unistivac at the shower's x and y with z -10, where the grab uses -20 and the
		// drag uses -4.6.
		Instantiate(Unistivac, new Vector3(this.transform.position.x, this.transform.position.y, -10.0f) , Quaternion.identity);
	}

	public IEnumerator Brojac ()
	
	{
		yield return new WaitForSeconds (2.0f);
		// After 2 seconds, if no sphere is visible, the player is awake and the base layer is in
		// neither wc ulazi nor wc izlazi, KOlkoBalonceta resets to 0 and the routine ends before
		// the log.
		if (BrojacSapun <= 0 && Managers.Player.isAwake == true) {
			if (!Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("wc ulazi")) {
				if (!Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("wc izlazi")) {
					Soap.KOlkoBalonceta = 0;
					yield break;
				}
			}
		}
		Debug.Log (BrojacSapun + "KolkiJebRojac");
	}
	
	
}
