/*
 * A three-position fire selector (locked, semi and auto) switched by vertical swipes on this
 * object. OnMouseDown records the start point and arms down. OnMouseUp classifies the drag as up
 * or down and moves one position, playing the matching clip on the kocnica Animator. It also sets
 * Control_Rifle.kocnicaOn and rafalBo, and invert flips which direction leads toward auto. Every
 * branch that runs clears down, so one release moves at most one step, even though the position
 * checks follow each other.
 */
using UnityEngine;

public class tommyLock : MonoBehaviour 
{
	public bool invert;
	/// <summary>
	/// Start sets locked alone, and each transition clears one of locked, semi and auto and sets
	/// another, so exactly one of them stays true.
	/// </summary>
	bool locked ;
	bool semi ;
	bool auto;
	/// <summary>
	/// Set only by a press on this object, so a release without a matching press does nothing; it
	/// also serves as the one-step latch.
	/// </summary>
	bool down;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Quaternion originalLocalRotation;
	
	AudioSource  zvuk;
	public AudioClip on;
	public AudioClip off ;
	
	/// <summary>
	/// Switch sounds play on the kocnica object's AudioSource, not on this object's.
	/// </summary>
	void OnEnable()
	{	zvuk = GameObject.Find("kocnica").GetComponent<AudioSource>();}
	
	// Use this for initialization
	void  Start ()
	{	locked = true;
		down = false;
		Control.rafalBo = false; }
	
	void  OnMouseDown ()
	{	firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);	
		down = true;}
	
	void  OnMouseUp ()
	{ 	if (_gameControl.slowmo == true)
			{zvuk.pitch = 0.5f;}
			
		else
		{zvuk.pitch = 1f;}
		secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		// A swipe counts as up or down when the normalized drag is within 30 degrees of vertical
		// (|x| < 0.5). For example, (20, 100) normalizes to about (0.196, 0.98) and counts as up.
		currentSwipe.Normalize();
		
		if (down == true)
		{ 	if (currentSwipe.y  > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{				
				// Leaving locked also requires Control_Rifle.kocnicaOn. If it is false, an upward
				// swipe at locked changes nothing.
				if (Control_Rifle.kocnicaOn == true && locked && down == true) 
				{	if (!invert)
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
						locked = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("locked_semi");
						zvuk.PlayOneShot(on);
						down = false;}
					
					else
					{	down = false; 
						zvuk.PlayOneShot(off);
						Debug.Log ("up swipe");}
				} 

				// Checked after the locked block. Because that block clears down, a locked→semi
				// step cannot continue to auto in the same release.
				if (semi == true && down == true) 
				{	if (!invert)
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
						semi = false;
						auto = true;
						Control_Rifle.rafalBo = true;
						zvuk.PlayOneShot(on);
						Debug.Log("semi_auto");
						down = false;}
					else
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
						down = false;
						semi = false;
						locked = true;
						Control_Rifle.kocnicaOn = true;
						Debug.Log("semi_locked");
						zvuk.PlayOneShot(on);}
				}

				// Without invert, auto is the upper end stop, so a further up swipe only plays the
				// off click.
				if (auto == true && down == true) 
				{	if (!invert)
					{	down = false;
						zvuk.PlayOneShot(off);
						Debug.Log ("up swipe");}
						
					else
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
						down = false;
						auto = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("auto_semi");
						zvuk.PlayOneShot(on);}
				}
			}
			
			// Downward swipes mirror the upward cases: without invert they step auto→semi→locked,
			// and with invert locked→semi→auto.
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{	if (auto == true && down == true) 
				{	if (!invert) 
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
						down = false;
						auto = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("auto_semi");
						zvuk.PlayOneShot(on);}
					
					else
					{	zvuk.PlayOneShot(off);
						Debug.Log ("swipe down");
						down = false;}
				}
			
				if (semi == true && down == true) 
				{	if (!invert) 
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
						down = false;
						semi = false;
						locked = true;
						Control_Rifle.kocnicaOn = true;
						Debug.Log("semi_locked");
						zvuk.PlayOneShot(on);}
					
					else 
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
						 semi= false;
						auto = true;
						Control_Rifle.rafalBo = true;
						zvuk.PlayOneShot(on);
						Debug.Log ("semi_auto");
						down = false;}
				}
			
				// At locked without invert, a down swipe sets kocnicaOn true and rafalBo false
				// again, with no animation.
				if (locked == true && down == true) 
				{	if (!invert)
					{	Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = true;
						zvuk.PlayOneShot(off);
						Debug.Log ("swipe down");
						down = false;}
						
					else 
					{	GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
						locked = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("locked_semi");
						zvuk.PlayOneShot(on);
						down = false;}
				}
			}
		}
	}
}
