/*
 * Two rotating menu wheels, each driven by mouse swipes on its own collider. swipeX restores the
 * last chosen slot from PlayerPrefs, steps the static pozicija on fast horizontal swipes and, on a
 * slow tap, sets _gameControl.menuInt to 2. swipeXY starts at slot 1 and classifies swipes in four
 * directions for an on-screen label. On a tap it loads the prefab named after pozicija under
 * TheGame and removes the MeniRotate clone. Both wrap 0 to 11 and 12 to 1, and turn the wheel
 * 32.73 degrees per slot.
 */
using System;
using System.Collections;
using UnityEngine;  


public class swipeX: MonoBehaviour 
{
	const float mAngleRange = 30.0f;  // Maximum angle allowed for a swipe
	const float mMinSwipeDist = 10.0f;  // Minimum distance for a swipe
	/// <summary>
	/// Velocity is in screen pixels per second: the drag length in mouse pixels divided by the
	/// elapsed Time.time seconds.
	/// </summary>
	const float mMinVelocity = 60.0f;  // Minimum velocity for a swipe
   
	/// <summary>
	/// Static, so other scripts can read the selected slot; zoom uses it to find the weapon object
	/// named "N(Clone)".
	/// </summary>
	public static int pozicija, pozicija5;
	float circle ;
	public static float rotateFloat;
	int lastPozicija;
	
	AudioSource  zvuk;
	public AudioClip choose;
	public AudioClip swipe;
	
	public static int curNum;	
	private readonly Vector2 mXAxis = new Vector2(1, 0);
	private readonly Vector2 mYAxis = new Vector2(0, 1);
	private Vector2 mStartPosition;
	private float mSwipeStartTime;
	
	bool pro = false ;
	SpriteRenderer goPro;

	void OnEnable()
	{ zvuk = GetComponent<AudioSource>();}

   /// <summary>
   /// Scales the wheel by screen aspect: 1.05 at 1.7 or wider (16:9), 1.0 from 1.5, and 0.95 on x
   /// and y below that, for example at 4:3 (about 1.33).
   /// </summary>
   void Start()
   {
	   	   
	   //smanjenje orudja za non16:9
	   if (Camera.main.aspect >= 1.7f)
	{Debug.Log ("16:9");
	GetComponent<Transform>().localScale = new Vector3(1.05f, 1.05f,1.05f);  }
	else if(Camera.main.aspect >= 1.5f)
	{Debug.Log ("16:10");
	GetComponent<Transform>().localScale = new Vector3( 1f, 1f,1f); }
	else
	{Debug.Log ("4:3");
	GetComponent<Transform>().localScale = new Vector3( 0.95f, 0.95f,1f);}
	
	   
	   
	   rotateFloat = 0.3f;
		
		// A saved pozOruzja slot is restored; with no saved key the wheel starts at slot 5.
		if (PlayerPrefs.HasKey("pozOruzja"))
			{pozicija = PlayerPrefs.GetInt("pozOruzja");}
		
		else {pozicija = 5;}	

		// lastPozicija is taken before the 0→11 remap, so a saved 0 leaves lastPozicija at 0 while
		// pozicija becomes 11.
		lastPozicija = pozicija;
		if(pozicija == 0)
			{	pozicija = 11;}
		Debug.Log ("pozicija je "+ pozicija);
   }
   
   /// <summary>
   /// Wrapping runs before swipex, so a step that leaves pozicija at 0 or 12 is only corrected on
   /// the next frame. For that one frame the target angle uses 0 or 12, for example 12 × 32.73 =
   /// 392.76 degrees.
   /// </summary>
   void Update()
   {	 if(pozicija == 0)
				{	pozicija = 11;}
		
			if (pozicija == 12)
				{	pozicija = 1;}
			
			
			if (lastPozicija != pozicija)
		{	lastPozicija = pozicija;
		}
		swipex();
		if (circle > 360) 
		{circle = 0;}
			
		// 11 slots × 32.73 ≈ 360.03 degrees, so the eleven slots cover one full turn of the wheel.
		circle = 32.73f*pozicija;
		Quaternion rot = Quaternion.AngleAxis(circle, Vector3.back );
		this.transform.localRotation = Quaternion.Slerp(transform.localRotation,rot , rotateFloat);
	}

    /// <summary>
    /// Reads each gesture across two frames. Mouse down stores the start point and time. Mouse up
    /// raycasts from the release point and acts only if the hit collider's object has the same name
    /// as this one.
    /// </summary>
    void swipex ()
	{ 	
   	    if (Input.GetMouseButtonDown(0))
        {	mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mSwipeStartTime = Time.time;}
		
		
		if (Input.GetMouseButtonUp(0))
		{	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			
			if (Physics.Raycast(ray, out hitInfo))
			{	float t = Time.time - mSwipeStartTime;
				Vector2 swipeEndPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				Vector2 swipeVector = swipeEndPosition - mStartPosition;
				float velocity = swipeVector.magnitude / t;
				
				if (hitInfo.collider.gameObject.name == this.name)
				{
					// A press that is too short or too slow counts as a tap and selects the
					// current slot; for example, an 8-pixel drag fails the 10-pixel minimum.
					if(velocity > mMinVelocity && swipeVector.magnitude > mMinSwipeDist)
					{
						swipeVector.Normalize();
						// The dot product with the unit x axis is the cosine of the swipe angle,
						// and Acos turns it into 0–180 degrees. Under 30 is rightward, over 150 is
						// leftward, and steeper swipes change nothing; for example, (0.93, 0.37)
						// gives about 21.6 degrees and steps right.
						float angleOfSwipe = Vector2.Dot(swipeVector, mXAxis);
						angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
						if(angleOfSwipe < mAngleRange)
						{	Debug.Log ("desno");
							pozicija++;
							Debug.Log (pozicija);
							zvuk.PlayOneShot(swipe);
							}
						else if((180.0f - angleOfSwipe) < mAngleRange)
						{	Debug.Log ("levo");
							pozicija--;
							Debug.Log (pozicija);
							zvuk.PlayOneShot(swipe);
							}
					}
					else
					{	Debug.Log("pressed");
						zvuk.PlayOneShot(choose);
						// menuInt is set from a coroutine after a near-zero wait, so it changes on
						// a later frame than the one where the choose sound starts.
						StartCoroutine(WaitSnd());
						}
				}
			}
		}
	}
	
	IEnumerator WaitSnd () 
	{
		yield return new WaitForSeconds(0.00000000001f);
		_gameControl.menuInt =2;
	}
	
	
	/// <summary>
	/// Public entry point that sets menuInt directly, with no sound and no delay.
	/// </summary>
	public void Enter()
	{ _gameControl.menuInt =2;}
}

// Implements detection of left, right, top, and bottom swipes.
public class swipeXY : MonoBehaviour 
{
	// The rect in which the message is displayed
	const int mMessageWidth = 200;
	const int mMessageHeight = 64;
	/// <summary>
	/// Looser than swipeX: swipes within 50 degrees of an axis count, and the minimum speed is 100
	/// pixels per second.
	/// </summary>
	const float mAngleRange = 50.0f;  // Maximum angle allowed for a swipe
	const float mMinSwipeDist = 10.0f;  // Minimum distance for a swipe
	const float mMinVelocity = 100.0f;  // Minimum velocity for a swipe
   
	bool pressed;
	public static int pozicija, pozicija5;
	float circle ;
	public static float rotateFloat;
	int lastPozicija;
	
	AudioSource  zvuk;
	public AudioClip on;
	public AudioClip off ;
	
	
	public GameObject menuGo;
	private int mMessageIndex;
	private Vector2 mStartPosition;
	private float mSwipeStartTime;
	private readonly Vector2 mXAxis = new Vector2(1, 0);
	private readonly Vector2 mYAxis = new Vector2(0, 1);
	/// <summary>
	/// Indexed by mMessageIndex: 0 is blank, 1–4 are the four directions and 5 follows a tap. OnGUI
	/// draws the current entry every frame.
	/// </summary>
	private readonly string[] mMessage = new string[]
	{	string.Empty, "Swipe Left", "Swipe Right", "Swipe Top", "Swipe Bottom", "pressed"};

	void OnEnable()
	{ zvuk = GetComponent<AudioSource>();}


   void OnMoseDown()
	{	pressed = true;}
	
	void OnMouseUp()
	{	pressed = false;}
		

   void Start()
   {
	   	rotateFloat = 0.3f;
		
		
		// Unlike swipeX, this wheel always starts at slot 1 and reads no saved position.
		pozicija =  1;
		
		
		lastPozicija = pozicija;
		Debug.Log (pozicija);
		pressed = false;
	} 
	
   /// <summary>
   /// Uses the same wrap-then-detect order as swipeX. Here the lastPozicija check runs after
   /// detection, so a change is noticed in the same frame.
   /// </summary>
   void  Update()
   { 	if(pozicija == 0)
				{	pozicija = 11;}
		
			if (pozicija == 12)
				{	pozicija = 1;}
				
		// Touch / mouse button down ?
		if (Input.GetMouseButtonDown(0))
		{	mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mSwipeStartTime = Time.time;}
		
		
		if (Input.GetMouseButtonUp(0))
		{	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			
			if (Physics.Raycast(ray, out hitInfo))
			{	
				float t = Time.time - mSwipeStartTime;
				Vector2 swipeEndPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				Vector2 swipeVector = swipeEndPosition - mStartPosition;
				float velocity = swipeVector.magnitude / t;
				// Only handle the gesture if it is touches this gameObject
				
				if (hitInfo.collider.gameObject.name == this.name)
				{// Only handle the swipe if it is long enough and fast enough
					
					if(velocity > mMinVelocity && swipeVector.magnitude > mMinSwipeDist)
					{// Only handle the swipe if it is not too far off horizontal or vertical
						swipeVector.Normalize();
						 
						// With a 50-degree range, the horizontal test covers 0–50 and 130–180
						// degrees; only swipes between those reach the y-axis test. For example,
						// (0.5, 0.87) is 60 degrees from x and 30 degrees from y, so it counts as
						// a top swipe.
						float angleOfSwipe = Vector2.Dot(swipeVector, mXAxis);
						angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
						
						if(angleOfSwipe < mAngleRange)
						{	OnSwipeRight();
							Debug.Log ("desno");
							pozicija++;
							Debug.Log (pozicija);
							}
						else if((180.0f - angleOfSwipe) < mAngleRange)
						{	OnSwipeLeft();
							Debug.Log ("levo");
							pozicija--;
							Debug.Log (pozicija);
							}
						else
						{	// Check for vertical swipe
							angleOfSwipe = Vector2.Dot(swipeVector, mYAxis);
							angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
							if(angleOfSwipe < mAngleRange)
							{OnSwipeTop();}
							else if((180.0f - angleOfSwipe) < mAngleRange)
							{OnSwipeBottom();}
							// No swipe was made 
							else
							{mMessageIndex = 0;}
						}
					}
					else
					{Debug.Log("pressed");
					Enter();}
				}
			}
		}
			if (lastPozicija != pozicija)
		{	lastPozicija = pozicija;
			switchSound();
		}
		if (circle > 360) 
		{circle = 0;}
			
		circle = 32.73f*pozicija;
		Quaternion rot = Quaternion.AngleAxis(circle, Vector3.back );
		this.transform.localRotation = Quaternion.Slerp(transform.localRotation,rot , rotateFloat);
	}

	void switchSound ()
	{	}
	
	// Display a message indicating which direction was swiped
	void OnGUI()
	{GUI.Label(new Rect((Screen.width  - mMessageWidth) / 2, (Screen.height - mMessageHeight) / 2, 200, 64), mMessage[mMessageIndex]);}
	void OnSwipeLeft(){mMessageIndex = 1;}
	void OnSwipeRight(){mMessageIndex = 2;}
	void OnSwipeTop(){mMessageIndex = 3;}
	void OnSwipeBottom(){mMessageIndex = 4;}
	
	/// <summary>
	/// Runs on a tap. It loads the Resources prefab named by pozicija's digits, so slot 7 loads
	/// "7", and parents the instance under TheGame. It then plays panelAnim on the Canvas Animator
	/// and destroys the MeniRotate clone.
	/// </summary>
	void Enter()
	{	
		mMessageIndex = 5;
		Debug.Log (pozicija);
		
		GameObject wpnAdd = Instantiate (Resources.Load (string.Empty+pozicija)) as GameObject;
		wpnAdd.transform.parent = GameObject.Find("TheGame").transform;
		
		GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim");
		Destroy (GameObject.Find("MeniRotate(Clone)"));
	}
}
