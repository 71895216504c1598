/*
 * Turns the first touch's drag into brake animations on release. A vertical move beyond
 * minSwipeDistY plays kocnicaOff when upward or kocnica when downward. A horizontal move beyond
 * minSwipeDistX plays kocnica when rightward or kocnicaOff when leftward.
 */
using UnityEngine;

public class swipe_detection : MonoBehaviour 
{
	public float minSwipeDistY;
	public float minSwipeDistX;
	private Vector2 startPos;

	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount>0)
		{
			// Only the first touch is tracked, and startPos is kept between frames until that
			// touch ends.
			Touch touch = Input.touches[0];
			switch(touch.phase)
			{
			case TouchPhase.Began:
				startPos = touch.position;
				break;
				
			case TouchPhase.Ended:
				// The two axes are tested separately. A diagonal drag past both thresholds calls
				// Play twice, and the horizontal clip is issued last.
				float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
				if (swipeDistVertical > minSwipeDistY)
				{
					float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
					if (swipeValue > 0)//up swipe
					{
						Debug.Log("up swipe");
						GetComponent<Animator>().Play("kocnicaOff");
					}
					else if (swipeValue < 0)//down swipe
					{
						Debug.Log ("down swipe");
						GetComponent<Animator>().Play("kocnica");
					}
				}
				
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
				if(swipeDistHorizontal > minSwipeDistX)
				{
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0)//right swipe
					{
						Debug.Log ("MoveRight");
						GetComponent<Animator>().Play("kocnica");
					}
					else if (swipeValue < 0)//left swipe
					{
						Debug.Log ("MoveLeft");
						GetComponent<Animator>().Play("kocnicaOff");
					}
				}
				
				break;
			}
		}
	}

}
