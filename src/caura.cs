/*
 * Shell casing for one shot. It flips horizontally when mirror is on. Unless the gun is stuck, it
 * plays one of three random eject animations and its sound 0.6 s later; while stuck it plays Stuck
 * and destroys itself once Control.stuck clears.
 */
using UnityEngine;
using System.Collections;

public class caura : MonoBehaviour
{

    bool stuckShell;
    public int randomNum = 3;
    Animator animacija;
    AudioSource Shell, Shell1, Shell2, Shell3;

	// Use this for initialization
	void Start ()
    {
        if (_gameControl.mirror)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }

        Control.cauraOff = false;
        animacija = GetComponent<Animator> ();
		if (Control.stuck == false) {
			StartCoroutine ("cauraWait");
            // Random.Range(1,4) with ints gives 1, 2 or 3.
            randomNum = Random.Range (1, 4 );
			switch (randomNum) {
			case 1:
				animacija.Play ("caura");
				break;
			case 2:
				animacija.Play ("caura2");
				break;
			case 3:
				animacija.Play ("caura3");
				break;
			default:
				animacija.Play ("caura");
				break;
			}
		
		} else {
			animacija.Play ("Stuck");
			stuckShell = true;
		}
	}
    
    IEnumerator cauraWait()
    {
        if (_gameControl.slowmo)
        {
            gameObject.GetComponent<AudioSource>().pitch = 0.5f;
        } else
        {
            gameObject.GetComponent<AudioSource>().pitch = 1f;
        }
        // WaitForSeconds uses scaled time, so at a time scale of 0.25 this 0.6 s wait lasts 2.4
        // real seconds.
        yield return new WaitForSeconds (0.6f);
        gameObject.GetComponent<AudioSource> ().Play ();
   
    }
    // Update is called once per frame
    void Update () {
		// Only the shell spawned while stuck is removed, on the first frame after Control.stuck
		// becomes false.
		if (Control.stuck == false && stuckShell) {
			stuckShell = false;
			Destroy (gameObject);
		
		}
	}
}
