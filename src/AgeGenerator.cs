/*
 * Drives an age-picker panel: three consecutive numbers scroll together one step at a time, and
 * Text1–Text3 mirror them. OK, YesPress and NoPress each close the panel through
 * Managers.Room.Age. Each of these confirm paths stores ChildMode in PlayerPrefs and sets the
 * mixer's MasterVolume. Depending on whether the firstLaunch key exists, it then either starts the
 * opening sequence or activates the InterStitial object. OK also stores the computed age under
 * ageKolko and notifies the Android activity.
 */
using UnityEngine;


using UnityEngine.Audio;

using UnityEngine.UI;



using static Managers;

public class AgeGenerator : MonoBehaviour {
	public AudioMixer mixer;
	public int Number1;

	public int Number2;

	public int Number3;

	public Text Text1;

	public Text Text2;

	public Text Text3;

	public int SadasnjaGodina;

	public int Granica;
	public int ChildMode;

	public AudioSource Dugmici;

	public AudioClip Boing;

	public int ageKolko;

	public GameObject ChildModeObject;

	public GameObject AgeGenerator1;



	/// <summary>
	/// Shows the inspector values of the three numbers before any scrolling happens.
	/// </summary>
	void Start(){

		Text1.text = Number1.ToString();

		Text2.text = Number2.ToString();

		Text3.text = Number3.ToString();





	}

	/// <summary>
	/// Same step as DownArrow but without playing any sound.
	/// </summary>
	public void DownArrowScroll(){




		// The guard checks the last number before adding, so the window can still move once at
		// 2016: Number3 goes from 2016 to 2017, and further presses do nothing.
		if (Number3 <= 2016) {

			Number1 = Number1 + 1;

			Number2 = Number2 + 1;

			Number3 = Number3 + 1;

			Text1.text = Number1.ToString ();

			Text2.text = Number2.ToString ();

			Text3.text = Number3.ToString ();




		}
	}	


	public void UpArrowScroll(){
		

		// The guard checks the first number before subtracting, so Number1 can reach 1899 (1900 to
		// 1899) and then stops.
		if (Number1 >= 1900) {

			Number1 = Number1 - 1;

			Number2 = Number2 - 1;

			Number3 = Number3 - 1;

			Text1.text = Number1.ToString ();

			Text2.text = Number2.ToString ();

			Text3.text = Number3.ToString ();




		}
	}	



	public void DownArrow(){

		// Boing plays on every press, even when the bound blocks the step.
		Dugmici.clip =  Boing;

		Dugmici.Play ();
	


		if (Number3 <= 2016) {

			Number1 = Number1 + 1;

			Number2 = Number2 + 1;

			Number3 = Number3 + 1;

			Text1.text = Number1.ToString ();

			Text2.text = Number2.ToString ();

			Text3.text = Number3.ToString ();




		}
	}	
	
	
	public void UpArrow(){
		
		Dugmici.clip =  Boing;

		Dugmici.Play ();

		// UpArrow also plays the shared room clip, which DownArrow does not.
		Room.GlobalAudioSource.clip = Room.ShowerCurtainClose;

		Room.GlobalAudioSource.Play ();
	
		if (Number1 >= 1900) {
			
			Number1 = Number1 - 1;
			
			Number2 = Number2 - 1;
			
			Number3 = Number3 - 1;
			
			Text1.text = Number1.ToString ();
			
			Text2.text = Number2.ToString ();
			
			Text3.text = Number3.ToString ();
			
			
			
			
		}
	}	


	public void OK(){

		Dugmici.clip = Boing;



	




		Dugmici.Play();

		Room.GlobalAudioSource.clip = Room.ShowerCurtainClose;

		Room.GlobalAudioSource.Play ();
		
		// The middle number is subtracted from SadasnjaGodina: with 2020 and 2005, Granica and
		// ageKolko both become 15, so the first branch runs.
		Granica = SadasnjaGodina - Number2;

		ageKolko = Granica;



		// Stored before agePodesen notifies the Android side.
		PlayerPrefs.SetInt("ageKolko",ageKolko);
	
		agePodesen();


		if (Granica >= 13) {


			ChildMode = 0;

		
			Managers.Room.Age1 = 0;


			Managers.Room.Age.SetActive(false);

			ChildMode = 0;

			PlayerPrefs.SetInt("ChildMode",ChildMode);

			mixer.SetFloat("MasterVolume", -3.9f);




			// With no firstLaunch key the opening animation and Korak1 run; otherwise the
			// InterStitial object is shown instead.
			if (!PlayerPrefs.HasKey ("firstLaunch")) {


				Managers.Player.anim.Play("Pocetno");

				Managers.Room.Korak1();

			} else {


				Managers.Room.InterStitial.SetActive(true);

			}



		} else {

			ChildMode = 0;

	
			Managers.Room.Age1 = 0;

			Managers.Room.Age.SetActive(false);

			ChildMode = 0;

			PlayerPrefs.SetInt("ChildMode",ChildMode);
		
			mixer.SetFloat("MasterVolume", -3.9f);




			if (!PlayerPrefs.HasKey ("firstLaunch")) {



				Managers.Player.anim.Play("Pocetno");

				Managers.Room.Korak1();

			} else {


				Managers.Room.InterStitial.SetActive(true);






			}

		}


	}
	
	
	public void ZvukSeCuje(){
		Dugmici.clip =  Boing;
		
		Dugmici.Play ();
		
	}

	/// <summary>
	/// Outside the editor, calls agePodesen on the current Unity Android activity with an empty
	/// string; in the editor it does nothing. The using blocks dispose the Java references after
	/// the call.
	/// </summary>
	public  void agePodesen() {

		if (!Application.isEditor) {
			
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
					currentActivity.Call ("agePodesen", string.Empty);
					
				}
			}
		}
	}

	public void YesPress(){






		Dugmici.clip =  Boing;

		Dugmici.Play ();


		Room.GlobalAudioSource.clip = Room.ShowerCurtainClose;

		Room.GlobalAudioSource.Play ();








			Managers.Room.Age.SetActive(false);

			ChildMode = 1;

			Managers.Room.Age1 = 1;

			PlayerPrefs.SetInt("ChildMode",ChildMode);



			if (!PlayerPrefs.HasKey ("firstLaunch")) {




				Managers.Player.anim.Play("Pocetno");

				Managers.Room.Korak1();




			} else {


				Managers.Room.InterStitial.SetActive(true);



			}




			// -3.9 dB is the normal level used throughout this class; -80 dB is the AudioMixer
			// floor and effectively mutes output.
			if(MicControlC.IsSound == true){

				mixer.SetFloat("MasterVolume", -3.9f);

			}else{

				MicControlC.IsSound = false;

				mixer.SetFloat("MasterVolume", -80f);
			}





	


	}
	
	
	
	public void NoPress(){
		





		Dugmici.clip =  Boing;

		Dugmici.Play ();



		Room.GlobalAudioSource.clip = Room.ShowerCurtainClose;

		Room.GlobalAudioSource.Play ();

		// NoPress leaves ChildMode and Age1 at 0 like OK, but stores no age and does not call
		// agePodesen.
		ChildMode = 0;

		Managers.Room.Age1 = 0;

		PlayerPrefs.SetInt("ChildMode",ChildMode);
				Managers.Room.Age.SetActive(false);



			if (!PlayerPrefs.HasKey ("firstLaunch")) {





				Managers.Player.anim.Play("Pocetno");

				Managers.Room.Korak1();

			} else {


				Managers.Room.InterStitial.SetActive(true);



			}




		
			mixer.SetFloat("MasterVolume", -3.9f);
	

	}




}
