/*
 * Drives a grenade launcher trigger. Pressing plays the trigger-back animation and, when firing is
 * allowed, fires a shot with a particle effect, launch sound, body shake and a delayed explosion
 * sound. Releasing plays the same clip backward.
 */
using UnityEngine;
using System.Collections;

public class triggerM32 : MonoBehaviour 
{
	public static bool trig_clicked = false;
	
	public AudioClip Launch ;
	public AudioClip Explode ;
	public AudioClip Locked ;
	Animation anim;
	AudioSource  aud ;
	GameObject telo;
	Animation teloAnim ;
	
	void OnEnable()
	{
		telo = GameObject.Find("Telo");
		teloAnim = telo.GetComponent<Animation>(); 
		
		
		anim = GameObject.Find ("trigger").GetComponent<Animation>();
		
		aud = GameObject.Find ("trigger").GetComponent<AudioSource>();
	}       
	
	void Start () 
	{	trig_clicked = false;
		Control.kocnicaOn = true;}
	
	void  trigger_back ()
	{ 	anim["trigger_back"].normalizedTime = 0;
		anim["trigger_back"].speed = 2;
		anim.CrossFade("trigger_back");}
	
	/// <summary>
	/// Replays trigger_back from its end at speed -2, so the trigger returns forward at double
	/// speed.
	/// </summary>
	void  trigger_fwd ()
	{	anim["trigger_back"].normalizedTime = 1;
		anim["trigger_back"].speed = -2;
		anim.CrossFade("trigger_back");}
	
	
	void  OnMouseDown()
	{	trigger_back();
		Debug.Log("Pucaj !!!");
		// Fires only when rotateAngle.opened and Control.kocnicaOn are both false and a grenade is
		// left; otherwise only the locked click plays.
		if (rotateAngle.opened == false && Control.kocnicaOn == false && M32_bullets.Bullets >= 1)
		{	transform.parent.Find( "eff_pucaj").GetComponent<ParticleSystem>().Play();
			aud.PlayOneShot(Launch);						
			// Each shot advances the static vulcan_cyl.pozicija counter by one.
			vulcan_cyl.pozicija ++;
			if (M32_bullets.Bullets >= 1)
				{ M32_bullets.Bullets --;}
			// The Explode sound plays 1.1 seconds after launch, whatever the mouse does in the
			// meantime.
			StartCoroutine("Wait");			
			// Resetting normalizedTime restarts the shake from its beginning, even if an earlier
			// shake is still playing.
			teloAnim["shake"].normalizedTime = 0f; 
			teloAnim["shake"].speed = 0.7f; 
			teloAnim.Play("shake");}
		
		else 
			{	aud.PlayOneShot(Locked) ; }
	}
			
			IEnumerator Wait() 
			{	yield return new WaitForSeconds(1.1f);
				aud.PlayOneShot( Explode ); }
			
	void OnMouseUp () 
	{	
		trigger_fwd ();
	}
	
	void moreOnMouseUp () 
	{	
		OnMouseUp ();
	}
}
