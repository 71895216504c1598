/*
 * Rotates this object in steps driven by mouse swipes. OnMouseDown records the press point.
 * OnMouseUp classifies the drag as left or right and steps the static pozicija. Update plays the
 * AudioSource whenever pozicija has changed and eases the local rotation toward 32.73 degrees per
 * step.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class swipeMenu : MonoBehaviour 
{
	Vector2 firstPressPos;
	Vector2 secondPressPos;
    Vector2 currentSwipe;
	Quaternion originalLocalRotation;
	
	AudioSource  zvuk;
	public AudioClip on;
	public AudioClip off ;
	public static int pozicija, pozicija5;
	
	float circle ;
	public static float rotateFloat;
	int lastPozicija;
	
	void OnEnable()
	{ zvuk = GetComponent<AudioSource>();}
	
	// Use this for initialization
	void Start ()
	{	rotateFloat = 0.3f;
		pozicija = 0;
		lastPozicija = pozicija;
		}
	
	void OnMouseDown()
	{	firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);}
	
	void OnMouseUp()
	{ 	secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		currentSwipe.Normalize();
		// After normalizing, a swipe counts as horizontal only while |y| < 0.5, that is within 30
		// degrees of the x axis. For example, a drag of (100, 40) normalizes to about (0.93, 0.37)
		// and steps right.
		if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
		{	Debug.Log("swipe right");
			zvuk.PlayOneShot(on);
			pozicija ++;
		}
		else 
		{Debug.Log("down");
		}
		
		if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
		{	Debug.Log("swipe left");
			zvuk.PlayOneShot(on);
			pozicija --;
		}
		else
		{Debug.Log("down");}
	}
	
	
	void Update()
	{ 	if (lastPozicija != pozicija)
		{	lastPozicija = pozicija;
			switchSound();
		}
		
		if (circle > 360) 
		{circle = 0;}
			
		// Slerp with rotateFloat 0.3 covers about 30% of the remaining angle each frame, so the
		// turn eases out over several frames.
		circle = 32.73f*pozicija;
		Quaternion rot = Quaternion.AngleAxis(circle, Vector3.back );
		this.transform.localRotation = Quaternion.Slerp(transform.localRotation,rot , rotateFloat);
	}

	void switchSound ()
	{	zvuk.Play();
	}
}
