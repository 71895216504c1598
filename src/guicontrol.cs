/*
 * Drives the menu screens from an animated panel: Update watches the shared _gameControl.menuInt
 * and, whenever it changes, the menu coroutine plays that screen's animation, sizes the main
 * camera by aspect ratio, and fades the menu music and the poz sprite. Button handlers change the
 * same static state (menuInt, gunNum, settings flags, Control.rafalFloat) or forward presses by
 * SendMessage to the Telo and trigger objects. Home and back remove cloned gun objects by name,
 * and on device builds several handlers call methods on the current Android activity. Start must
 * run before any handler, since it fetches the audio sources, Animator and poz object they use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class guicontrol : MonoBehaviour {
	
	/// <summary>
	/// Counts calls to Home and is reset to 0 in Start; the call that brings it to 4 starts the
	/// reklama coroutine and sets it back to 0, so with P at 0 the fourth Home starts it.
	/// </summary>
	public static int P;
	Animator anim;
	GameObject objectB;
	/// <summary>
	/// All three are looked up by object name in Start: OnMenu sounds on Plus and Minus,
	/// OnMenuSwitch on most other buttons, and MenuAudio is the menu music that slowAudio fades.
	/// </summary>
	AudioSource OnMenu, OnMenuSwitch, MenuAudio;
	/// <summary>
	/// infoOn is set by info and cleared 0.07 s after backToRMenu; while settingsBool is true, menu
	/// changes nothing and thisObj ignores clicks.
	/// </summary>
	public static bool infoOn, settingsBool;
	/// <summary>
	/// The last menuInt that Update handed to menu; Start sets it to -1 so the first Update runs
	/// menu for any non-negative menuInt.
	/// </summary>
	int smallInt;
	/// <summary>
	/// The poz sprite's alpha as read in Start; fadein lowers the sprite back to this value.
	/// </summary>
	float alpha;
	GameObject pozz;
	public static bool musicOn;
	public static int music_state;
	bool firstTime;
	public GameObject TheGame;
	public static bool reklamaOff = false;
	/// <summary>
	/// Set in Start only when the "kupiti" key exists, to whether its stored value is above 0;
	/// otherwise it stays false.
	/// </summary>
	bool nijeKupljena;
	/// <summary>
	/// Changed 0.1 s after mGamesBoolTRUE or mGamesBooFALSE through their coroutines, and reset to
	/// false in Start.
	/// </summary>
	public static bool moreGamesActive;
	float camVal;
	GameObject enableObj;
	/// <summary>
	/// The camera whose Mirror component mirror() toggles; camOn is kept equal to that component's
	/// enabled state.
	/// </summary>
	public GameObject cam;
	public static bool camOn;

	/// <summary>
	/// Awake and OnEnable both mute the menuMusic source when MusicOnOff.musicOn is false; neither
	/// of them ever unmutes it.
	/// </summary>
	void Awake()
	{
		if(!MusicOnOff.musicOn)
		{
			GameObject.Find("menuMusic").GetComponent<AudioSource>().mute = true;
		}
	}
	void OnEnable()
	{
		
		if(!MusicOnOff.musicOn)
		{
			GameObject.Find("menuMusic").GetComponent<AudioSource>().mute = true;
		}
	}

	/// <summary>
	/// The switch sound plays at once, while moreGamesActive only becomes true 0.1 s later.
	/// </summary>
	public void mGamesBoolTRUE()
	{
		StartCoroutine(ChangeMGbooltrue());
		OnMenuSwitch.Play();
	}

	IEnumerator ChangeMGbooltrue()
	{
		yield return new WaitForSeconds(0.1f);

		moreGamesActive = true;
	}

	public void mGamesBooFALSE()
	{
		StartCoroutine (ChangeMGboolfalse ());
	}

	IEnumerator ChangeMGboolfalse()
	{
		yield return new WaitForSeconds(0.1f);

		moreGamesActive = false;
	}

	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.HasKey ("kupiti")) {
			nijeKupljena = (PlayerPrefs.GetInt ("kupiti") > 0);
		}

		P = 0;
		infoOn = false;

		moreGamesActive = false;
		OnMenu = GameObject.Find ("MenuAudio").GetComponent<AudioSource> ();
		OnMenuSwitch = GameObject.Find ("SwitchAudio").GetComponent<AudioSource> ();
		MenuAudio = GameObject.Find ("menuMusic").GetComponent<AudioSource> ();
		smallInt = -1;
		anim = GetComponent<Animator> ();
		pozz = GameObject.Find ("poz");
		alpha = pozz.GetComponent<SpriteRenderer> ().color.a;
		
		
		MenuAudio.volume = 1;

		GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = false;
		GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = true;

		// Aspect thresholds pick the orthographic size: 16:9 (about 1.78) is at least 1.7 and gets
		// 5, 16:10 (1.6) gets 6, and anything narrower, such as 4:3 (about 1.33), gets 7, showing
		// more world height. The same three-way choice is repeated in menu, Home, backToRMenu,
		// back and settingsOff.
		if (Camera.main.aspect >= 1.7) {					
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
		} else if (Camera.main.aspect >= 1.5) {
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
		} else {
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polling against smallInt means each new menuInt value starts menu once, not every frame.
		if (_gameControl.menuInt != smallInt) 
		{
			smallInt = _gameControl.menuInt;
			StartCoroutine ("menu");
		}


	}

	IEnumerator menu()
	{
		// Stops a running music fade first, so when screens 0 to 2 set the volume back to 1,
		// slowAudio cannot keep lowering it and then stop the music.
		StopCoroutine ("slowAudio");
		// With the settings panel open nothing happens, and because Update has already stored the
		// new menuInt in smallInt, that change is not replayed when settings close.
		if (!settingsBool)
		{
			switch (_gameControl.menuInt) 
			{
			case 0:
				
					MenuAudio.volume = 1;

					if (Camera.main.aspect >= 1.7)
					{
						anim.Play ("off");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
					} 
					else if (Camera.main.aspect >= 1.5)
					{
						anim.Play ("off");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
					} 
					else
					{
						anim.Play ("off43");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
					}
					if (!MenuAudio.isPlaying) {
						MenuAudio.Play ();
					}

				break;

			// Screens 1 and 2 play the left animation and fade the poz sprite back down; fadeout
			// is stopped first so the two fades never write the sprite color at the same time.
			case 1:
				

					MenuAudio.volume = 1;

					if (Camera.main.aspect >= 1.7) {
						anim.Play ("left");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
					} else if (Camera.main.aspect >= 1.5) {
						anim.Play ("left");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
					} else {
						anim.Play ("left43");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
					}

					if (!MenuAudio.isPlaying) {
						MenuAudio.Play ();
					}

					StopCoroutine ("fadeout");

					StartCoroutine ("fadein");

				break;

			case 2:
				

					MenuAudio.volume = 1;

					if (Camera.main.aspect >= 1.7) {
						Debug.Log ("16:9");
						anim.Play ("left");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
					} else if (Camera.main.aspect >= 1.5) {
						Debug.Log ("16:10");
						anim.Play ("left");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
					} else {
						Debug.Log ("4:3");
						anim.Play ("left43");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
					}

					if (!MenuAudio.isPlaying) {
						MenuAudio.Play ();
					}	
					
					StopCoroutine ("fadeout");
					StartCoroutine ("fadein");	
				break;

			// Screen 3 fades the music out if it is playing, plays the panel animation chosen by
			// revoBool, and fades poz up to opaque; on the revoBool path the camera size is left
			// as it was.
			case 3:
					

					if(MenuAudio.isPlaying)
					{
						StartCoroutine ("slowAudio");
					}
					if (!_gameControl.revoBool) {

						if (Camera.main.aspect >= 1.7) {
							Debug.Log ("16:9");
							anim.Play ("panelAnim");
							GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
						} else if (Camera.main.aspect >= 1.5) {
							Debug.Log ("16:10");
							anim.Play ("panelAnim");
							GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
						} else {
							Debug.Log ("4:3");
							anim.Play ("panelAnim43");
							GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
						}

					} else {
						anim.Play ("panelAnim2");
					}

						

					StopCoroutine ("fadein");
					StartCoroutine ("fadeout");
				

				break;

			}

			Debug.Log("Optim");
			
			
			yield break;
		}
	}
	/// <summary>
	/// Lowers the volume by 0.1 every 0.5 s, so from 1 it takes about ten steps, roughly 5 s, then
	/// stops the music and restores volume 1 so the next Play starts at full volume.
	/// </summary>
	IEnumerator slowAudio()
	{
		while (MenuAudio.volume > 0) 
		{
			MenuAudio.volume = MenuAudio.volume - 0.1f;
			yield return new WaitForSeconds (0.5f);
		}
		MenuAudio.Stop ();
		MenuAudio.volume = 1;
	}
	/// <summary>
	/// Waits 1 s, then raises alpha by 0.015 every 0.01 s until it reaches 1; from 0 that is 67
	/// steps, and since each wait lasts at least one frame it takes longer at low frame rates. All
	/// three color channels take the red value, so the sprite becomes a gray.
	/// </summary>
	IEnumerator fadeout()
	{
		yield return new WaitForSeconds(1.0f);
		float alph = pozz.GetComponent<SpriteRenderer> ().color.a;
		float rgb = pozz.GetComponent<SpriteRenderer> ().color.r;

		while(alph < 1.0f)
		{
			alph = alph + 0.015f;
			pozz.GetComponent<SpriteRenderer> ().color = new Color(rgb,rgb,rgb,alph);
			yield return new WaitForSeconds (0.01f);
		}
	}
	/// <summary>
	/// Lowers alpha by 0.015 per step until it is at or below the value saved in Start, so it can
	/// end up to 0.015 under it; it keeps the same gray as fadeout.
	/// </summary>
	IEnumerator fadein()
	{
		float alph = pozz.GetComponent<SpriteRenderer> ().color.a;
		float rgb = pozz.GetComponent<SpriteRenderer> ().color.r;

		while(alph > alpha)
		{
			alph = alph - 0.015f;
			pozz.GetComponent<SpriteRenderer> ().color = new Color(rgb,rgb,rgb,alph);
			yield return new WaitForSeconds (0.01f);
		}
	}

	public void shot()
	{
		Control.okidacOn = true;
		objectB = GameObject.Find ("Telo");
		objectB.SendMessage ("OkidacGui");
	}

	public void ShotUp()
	{
		objectB = GameObject.Find ("Telo");
		objectB.SendMessage ("okidacStopGui");
	}

	public void repetir()
	{
	
		Control.okidacOn = false;
		objectB = GameObject.Find ("Telo");
		objectB.SendMessage ("recoilBut");
	}

	public void dugme()
	{
		objectB = GameObject.Find ("Telo");
		objectB.SendMessage ("dugmePre");
	}

	public void KocnMod()
	{
		objectB = GameObject.Find ("Telo");
		objectB.SendMessage ("kocnicaMode");
	}

	/// <summary>
	/// Besides returning to screen 0, Home counts toward the reklama call through P, reports and
	/// stores _gplay.ukupnometkova, and removes the cloned gun and menu objects.
	/// </summary>
	public void Home()
	{

		P++;
		if (P >= 4) 
		{
			StartCoroutine (reklama ());
			P = 0;
		}


		if (!Application.isEditor) {
			// The score is reported only outside the editor, and the callback ignores whether it
			// succeeded.
			Social.ReportScore (_gplay.ukupnometkova, "YOUR_LEADERBOARD_ID", (bool success) => {
			});
		}

		PlayerPrefs.SetInt ("ukupnometkova", _gplay.ukupnometkova);
		GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = false;
		_gameControl.menuInt = 0;
		
		// Clones are found by the name Instantiate gives them, e.g. gunNum 2 gives "2(Clone)"; the
		// same rule is used for swipeX.pozicija.
		Destroy (GameObject.Find(_gameControl.gunNum + "(Clone)"));
		Destroy (GameObject.Find ("HandgunMenu(Clone)"));
		Destroy (GameObject.Find ("RevolverMenu(Clone)"));
		Destroy (GameObject.Find ("MeniRotate(Clone)"));
		Destroy (GameObject.Find(swipeX.pozicija + "(Clone)"));
		GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = true;

	
		if (Camera.main.aspect >= 1.7)
		{
			Debug.Log ("16:9");
			anim.Play ("off");
			GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
		} 
		else if (Camera.main.aspect >= 1.5)
		{
			Debug.Log ("16:10");
			anim.Play ("off");
			GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
		} 
		else 
		{
			Debug.Log ("4:3");
			anim.Play ("off43");
			GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
		}

		
		// Mirror ends up disabled after Home, even though it was re-enabled after the objects were
		// removed.
		GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = false;
		// Zoom is sent Start so its setup runs again, and only when such an object exists.
		if (GameObject.Find ("Zoom") != null) {
			GameObject.Find ("Zoom").SendMessage ("Start");
		}

			OnMenuSwitch.Play ();
	}

	/// <summary>
	/// Runs backToRMenu after a 0.1 s delay.
	/// </summary>
	void CallIN()
	{
		StartCoroutine (backToRM ());
	}

	IEnumerator backToRM()
	{
		yield return new WaitForSeconds(0.1f);

		backToRMenu ();
	}

	/// <summary>
	/// Calls the activity method reklama_Home_NoAdmob only when neither purchase flag is set and
	/// the code is not running in the editor; the log line still prints in the editor.
	/// </summary>
	void PozoviReklamu()
	{
		if (!detectSwipe.kupljenaApp) 
		{	
			if (!_buysetup.isbought) 
			{
				if (!Application.isEditor) 
				{
					// The using blocks dispose the JNI wrappers for the player class and activity
					// after each call.
					using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
					{
						obj_Activity.Call ("reklama_Home_NoAdmob", "");
					}
				}	
				Debug.Log ("      !!!!!      SARZER        reklama_Home_NoAdmob!!!!!  ");
			}
		}	
		else 
		{	
			Debug.Log ("KUPLJENA");
		}
	}

	/// <summary>
	/// Called from Home on every fourth visit; after 0.1 s it applies the same purchase and editor
	/// checks as PozoviReklamu, then calls reklama_Home.
	/// </summary>
	IEnumerator reklama()
	{
		yield return new WaitForSeconds (0.1f);
		if (!detectSwipe.kupljenaApp) 
		{	
			if (!_buysetup.isbought) 
			{
				Debug.Log ("reklamaIde");
				if (!Application.isEditor) 
				{
					using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
					{
						obj_Activity.Call ("reklama_Home", "");
						Debug.Log ("reklama!!!!!!!!");	
					}
				}
			}
		}
		else 
		{	
			Debug.Log ("KUPLJENA");
		}
	}

	/// <summary>
	/// Exactly one branch runs: on 0, P is lowered first so the Home call does not count toward the
	/// reklama call; on 1, the left animation plays and MeniRotate is created again; on 2, Home
	/// runs and does count. Home sets menuInt to 0 only after the 0 check has already passed. In
	/// every case infoOn is cleared 0.07 s later.
	/// </summary>
	public void backToRMenu()
	{
			if (_gameControl.menuInt == 0) {
				P--;
				Home ();
			}
			if (_gameControl.menuInt == 1) {

				if (Camera.main.aspect >= 1.7) {
					Debug.Log ("16:9");
					anim.Play ("left");
					GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
				}
				else if (Camera.main.aspect >= 1.5) {
					Debug.Log ("16:10");
					anim.Play ("left");
					GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
				} else {
					Debug.Log ("4:3");
					anim.Play ("left43");
					GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
				}


				// Resources.Load needs a MeniRotate prefab in a Resources folder; the new instance
				// is named "MeniRotate(Clone)", the name Home, back and info use to destroy it.
				GameObject meniRotate = Instantiate (Resources.Load ("MeniRotate")) as GameObject;
				meniRotate.transform.parent = TheGame.transform;




				
				OnMenuSwitch.Play ();
			}	
			if (_gameControl.menuInt == 2) {
				Home ();
			}
		StartCoroutine (WaitInfo());
	}

	IEnumerator WaitInfo() 
	{
		yield return new WaitForSeconds(0.07f);

		infoOn = false;
	}

	/// <summary>
	/// Moves one screen back; lowering menuInt makes menu run on the next Update. The weapon
	/// position is saved under "pozOruzja" before its clone is destroyed.
	/// </summary>
	public void back()
	{
				OnMenuSwitch.Play ();
				_gameControl.menuInt--;
				 
				PlayerPrefs.SetInt ("pozOruzja", swipeX.pozicija);
				Destroy (GameObject.Find (swipeX.pozicija + "(Clone)"));
				Destroy (GameObject.Find ("MeniRotate(Clone)"));

				if (Camera.main.aspect >= 1.7) {
						Debug.Log ("16:9");
						
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
				} else if (Camera.main.aspect >= 1.5) {
						Debug.Log ("16:10");
						
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
				} else {
						Debug.Log ("4:3");
						
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
				}
				// GameObject.Find only returns active objects, so SndOnOff2 is hidden while it is
				// active, and the step is skipped once it is inactive.
				if (GameObject.Find ("SndOnOff2") != null) 
				{
					GameObject.Find ("SndOnOff2").SetActive (false);
				}	

			// ShowBanner is only called for non-paying players, and HideBanner below only for
			// paying ones.
			if (!detectSwipe.kupljenaApp) 
			{
				if (!_buysetup.isbought) 
				{
				if (!Application.isEditor) 
					{
						
						using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
						using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
						{
							obj_Activity.Call ("ShowBanner", "");
						}
					}	
				}	
			}	
		
			// HideBanner is called when either purchase flag is set, and only outside the editor.
			if (!Application.isEditor && (detectSwipe.kupljenaApp || _buysetup.isbought)) 
			{				
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
				{
					obj_Activity.Call ("HideBanner", "");
				}
			}
	}

	/// <summary>
	/// Plus and Minus move gunNum by one and record the direction in _gunMenu.right, which thisObj
	/// reads to choose between its "in" and "enter" animations.
	/// </summary>
	public void Plus()
	{
		
		_gunMenu.right = true;
		_gameControl.gunNum++;
		OnMenu.Play ();
			
	}

	public void slow()
	{
		_gameControl.slowmo = !_gameControl.slowmo;
		OnMenuSwitch.Play();
	}

	public void Minus()
	{
		_gunMenu.right = false;
		_gameControl.gunNum--;
		OnMenu.Play ();
		
	}

	/// <summary>
	/// Hides the current gun clone by scaling it to zero, then plays the settings animation that
	/// matches revolver or burst mode.
	/// </summary>
	public void settings()
	{
		OnMenuSwitch.Play ();
		settingsBool = true;
		GameObject.Find (swipeX.pozicija + "(Clone)").GetComponent<Transform> ().localScale = new Vector3 (0, 0, 0);
		if (!_gameControl.revoBool) {
			if (_gameControl.rafal) 
			{
				anim.Play ("setRafal");
			}
			else 
			{	
				anim.Play ("settings");
			}
		} else {
			anim.Play ("settingRev");
		}
	}
	/// <summary>
	/// Restores the gun clone's scale and replays the panel animation for the aspect ratio; for the
	/// revolver the later Play replaces that animation, but the camera size is still set.
	/// </summary>
	public void settingsOff()
	{
		GameObject.Find (swipeX.pozicija + "(Clone)").GetComponent<Transform> ().localScale = new Vector3 (1, 1, 1);
		settingsBool = false;
			if (Camera.main.aspect >= 1.7)
			{
				Debug.Log ("16:9");
				anim.Play ("panelAnim");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
			} 
			else if (Camera.main.aspect >= 1.5)
			{
				Debug.Log ("16:10");
				anim.Play ("panelAnim");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
			} 
			else
			{
				Debug.Log ("4:3");
				anim.Play ("panelAnim43");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
			}
		// The revolver's panel animation, as on its screen.
		if (_gameControl.revoBool) {
			anim.Play ("panelAnim2");
		}
		
		OnMenuSwitch.Play ();
	}

	/// <summary>
	/// Removes the MeniRotate clone and saves the weapon position under "pozOruzja", as back does.
	/// </summary>
	public void info()
	{ 
		infoOn = true;
		OnMenuSwitch.Play ();
		Destroy (GameObject.Find ("MeniRotate(Clone)"));
		anim.Play ("InfoPanel");
		PlayerPrefs.SetInt ("pozOruzja", swipeX.pozicija);
	}
	
	public void Otvori_URL(string url)
	{
		Application.OpenURL(url);
		OnMenuSwitch.Play ();
	}

	public void ammo()
	{
		 OnMenuSwitch.Play ();
		_gameControl.ammo = !_gameControl.ammo;
	}

	public void vibr()
	{
		OnMenuSwitch.Play ();
		_gameControl.vibrate= !_gameControl.vibrate;
	}

	public void flash()
	{
		OnMenuSwitch.Play ();
		_gameControl.flash = !_gameControl.flash;
	}

	public void slowMo()
	{
		 OnMenuSwitch.Play ();
		_gameControl.slowmo = !_gameControl.slowmo;
	}

	public void mirror()
	{
		if (!cam.GetComponent<Mirror> ().enabled) 
		{
			cam.GetComponent<Mirror> ().enabled = true;
			camOn = true;
		}
		else 
		{
			cam.GetComponent<Mirror> ().enabled = false;
			camOn = false;
		}
			OnMenuSwitch.Play ();
	}

	/// <summary>
	/// Turning burst on opens the setRafal panel; turning it off resets Control.rafalFloat to 0.15,
	/// the value rafalNorm sets.
	/// </summary>
	public void rafal()
	{
		OnMenuSwitch.Play ();
		_gameControl.rafal = !_gameControl.rafal;
		if (_gameControl.rafal) {
			anim.Play ("setRafal");
		} 
		else 
		{
			Control.rafalFloat = 0.15f;
		}

	}

	public void rafalNorm()
	{
		OnMenuSwitch.Play ();
		Control.rafalFloat = 0.15f;
	}
	/// <summary>
	/// The three rafal buttons set Control.rafalFloat to 0.07, 0.15 or 0.25.
	/// </summary>
	public void rafalFast()
	{
		OnMenuSwitch.Play ();
		Control.rafalFloat = 0.07f;
	}
	public void rafalSlow()
	{
		OnMenuSwitch.Play ();
		Control.rafalFloat = 0.25f;
	}

	/// <summary>
	/// Sends OnMouseDown to the trigger object so that its own mouse handler runs; revPucajStop
	/// sends moreOnMouseUp the same way.
	/// </summary>
	public void revPucaj()
	{
		
		objectB = GameObject.Find ("trigger");
		objectB.SendMessage ("OnMouseDown");
	}

	public void revPucajStop()
	{
	
		objectB = GameObject.Find ("trigger");
		objectB.SendMessage ("moreOnMouseUp");
	}

	/// <summary>
	/// Clears the stored purchase state (deletes "kupiti" and stores 0 under "kupljenaAplikacija")
	/// and both in-memory flags before asking _Univerzalni_IAP to run RestorePurchases.
	/// </summary>
	public void restorePurchase()
	{
		PlayerPrefs.DeleteKey ("kupiti");
		detectSwipe.kupljenaApp = false;
		PlayerPrefs.SetInt ("kupljenaAplikacija", detectSwipe.kupljenaApp == true ? 1 : 0);
		PlayerPrefs.Save ();
		_buysetup.isbought = false;
		GameObject.Find ("_Univerzalni_IAP").SendMessage ("RestorePurchases");
	}

	/// <summary>
	/// Share, rate and more only call their activity method outside the editor; in the editor only
	/// the sound plays.
	/// </summary>
	public void share()
	{
		OnMenuSwitch.Play ();
		if (!Application.isEditor) 
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				obj_Activity.Call ("Share", "");
			}
		}
	}

	public void rate()
	{
		OnMenuSwitch.Play ();
		if (!Application.isEditor) 
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				obj_Activity.Call ("Rate", "");
			}
		}
	}

	public void more()
	{
		OnMenuSwitch.Play ();
		if (!Application.isEditor) 
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				obj_Activity.Call ("moreApps", "");
			}
		}
	}

}
