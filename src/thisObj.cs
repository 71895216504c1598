/*
 * Shows one entry of the gun menu, the one whose NumObj equals _gameControl.gunNum, together with
 * its text object. Update compares gunNum with the last value it saw, and on a change thisObjStart
 * animates the match in and its neighbours out. A click, unless settings are open, plays a sound
 * and, after a 0.25 s press animation, sets menuInt to 3 for guicontrol.menu to handle.
 */
using UnityEngine;
using System.Collections;

public class thisObj : MonoBehaviour {
	
	AudioSource OnMenuSwitch;
	public AudioClip sound;
	public float letterPause = 0.12f;
	string message;
	public int NumObj;
	GameObject nameObj;
	int lastGunNum;
	public GameObject TextObj;
	Animator animObj;
	Animator TextObjA;



	void Start () {
		GetComponent<SpriteRenderer>().enabled = false;
		animObj = GetComponent <Animator> ();
		OnMenuSwitch = GameObject.Find ("ClipAudio").GetComponent<AudioSource> ();
		TextObjA = TextObj.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () { 
		if (_gameControl.gunNum == NumObj) {
			GetComponent<SpriteRenderer>().enabled = true;
			TextObj.SetActive(true);
		} else {
			TextObjA.Play ("txtiddle");
			TextObj.SetActive(false);
		}
		// lastGunNum starts at 0, so the animations run on the first frame unless gunNum is 0.
		if (_gameControl.gunNum != lastGunNum) {
			thisObjStart();
		}
	}


	/// <summary>
	/// The entry that matches gunNum enters with "in" after Plus or "enter" after Minus, and its
	/// text animates 0.5 s later. The entry at gunNum+1 plays exit and the one at gunNum-1 plays
	/// out, each hidden 0.2 s later, and every other entry is hidden at once. For example, with
	/// gunNum 3, entry 3 enters, entries 4 and 2 leave, and entry 5 hides.
	/// </summary>
	void thisObjStart() {
		
		lastGunNum = _gameControl.gunNum;
		if (_gameControl.gunNum == NumObj) {

				GetComponent<SpriteRenderer>().enabled = true;
			if (_gunMenu.right) {
				animObj.Play ("in");
			} else {
				animObj.Play ("enter");
			}
			StartCoroutine("textWait");

		} else if (NumObj == _gameControl.gunNum + 1) {

			animObj.Play ("exit");

			StartCoroutine ("inWait");
		} else if (NumObj == _gameControl.gunNum - 1) {

			animObj.Play ("out");

			StartCoroutine ("inWait");
		} else if (NumObj != _gameControl.gunNum && NumObj != _gameControl.gunNum + 1 && NumObj != _gameControl.gunNum - 1) {

				GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void OnMouseDown()
	{
		if (!guicontrol.settingsBool) {
			OnMenuSwitch.Play ();
			StartCoroutine ("down");
		}

	}

	IEnumerator down()
	{
		animObj.Play ("down");
		yield return new WaitForSeconds (0.25f);

		_gameControl.menuInt = 3;
		_gameControl.load = false;
	}

	IEnumerator waitOut()
	{
		yield return new WaitForSeconds(0.1f);
		 
		GetComponent<SpriteRenderer>().enabled = false;
		
	}
	IEnumerator inWait()
	{
		yield return new WaitForSeconds (0.2f);
		GetComponent<SpriteRenderer>().enabled = false;
		
	}
	

	
	/// <summary>
	/// Appends message to the TextMesh one character at a time, playing sound for each letter when
	/// it is set, and waits a frame plus letterPause between letters.
	/// </summary>
	IEnumerator TypeText() { 
		
		TextObj.SetActive(true);
		foreach (char letter in message.ToCharArray()) {
			TextObj.GetComponent<TextMesh> ().text += letter;
			if (sound)
				GetComponent<AudioSource>().PlayOneShot (sound);
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		} 
	}
	
	IEnumerator textWait()
	{
		yield return new WaitForSeconds (0.5f);
		TextObjA.Play ("txtanim");
	}


}
