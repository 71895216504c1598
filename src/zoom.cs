/*
 * Toggles a weapon close-up between two zoom levels from a UI button. Start and level 0 size the
 * orthographic main camera by aspect (5, 6 or 7). Level 1 shrinks the camera and moves the
 * selected weapon clone, found by swipeX.pozicija plus "(Clone)", to a per-slot offset. syncMirror
 * keeps the main camera's Mirror component in line with guicontrol.camOn. The static zoomed field
 * reflects the current level.
 */
using UnityEngine;

public class zoom : MonoBehaviour 
{
	public Sprite Z0, Z1;	public static bool zoomed=false;	
	public static int zoom_ratio;
	
	
	public void Start()
	{	zoomed = false;
		
		// The aspect bands match swipeX: 1.7 or more (16:9), 1.5 or more (16:10), otherwise 4:3. A
		// larger orthographic size shows more of the world vertically.
		if (Camera.main.aspect >= 1.7f)
		{GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5; }
		else if(Camera.main.aspect >= 1.5f)
		{GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;}
		else
		{GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;}
		
		
		
		zoom_ratio = 0;
		GetComponentInChildren<UnityEngine.UI.Image>().sprite = Z0;}
	
	public void klik_zoom() 
	{	zoom_ratio++;
		if (zoom_ratio > 1) 
			{ zoom_ratio = 0;}
		
		switch(zoom_ratio) 
		{	case 0:
				if (Camera.main.aspect >= 1.7f)
		{Debug.Log ("16:9");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5; }
		else if(Camera.main.aspect >= 1.5f)
		{Debug.Log ("16:10");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;}
		else
		{Debug.Log ("4:3");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;}
		
				// syncMirror runs before Z0 is set, so zoomed out always shows Z0 even when syncMirror
				// picks Z1.
				syncMirror ();
				GetComponentInChildren<UnityEngine.UI.Image>().sprite = Z0;
				// Zooming out puts the clone back at its parent's origin. The lookup throws if no
				// object with a name like "5(Clone)" exists.
				GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(0,0,0);
				zoomed = false;
				break;
		
			case 1:
				// Zoom-in sizes are 3.1, 3.6 and 4.1 by aspect band. Slots 1 and 6 then set the
				// size to 2.8 and slot 8 to 2.4, whatever the aspect.
				if (Camera.main.aspect >= 1.7f)
		{Debug.Log ("16:9");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 3.1f; }
		else if(Camera.main.aspect >= 1.5f)
		{Debug.Log ("16:10");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 3.6f;}
		else
		{Debug.Log ("4:3");
		GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 4.1f;}
				GetComponentInChildren<UnityEngine.UI.Image>().sprite = Z1;
				
				// Slots with no branch of their own (2, 3, 9 and 11) share the offset (0.85,
				// -0.5).
				if (swipeX.pozicija == 4)
					{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(2.5f,-0.2f,0);}
				
				else if (swipeX.pozicija == 1)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(1.9f,0.1f,0);
					GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 2.8f;							
				}
						
				
				
				else if (swipeX.pozicija == 5)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(2.2f,-0.2f,0);}
				
				else if (swipeX.pozicija == 6)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(3.55f,-0.15f,0);
					GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 2.8f;
				}
						
				
				
				else if (swipeX.pozicija == 7)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(1.9f,-0.8f,0);}
				
				else if (swipeX.pozicija == 8)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(3.3f,-0.3f,0);
					GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 2.4f;
				}
						
				
				else if (swipeX.pozicija == 10)
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(1.65f,-2f,0);}
				
				else
				{GameObject.Find(swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(0.85f,-0.5f,0);}
				
				
				// zoomed is set before syncMirror, so any Z1 that syncMirror writes here matches
				// the Z1 already shown.
				zoomed = true;
				syncMirror ();
				break;		
		}
	}

	/// <summary>
	/// Enables Mirror first, then disables it and switches the image to Z1 when guicontrol.camOn is
	/// false. With camOn true, Mirror stays enabled and the sprite is left unchanged.
	/// </summary>
	void syncMirror ()
	{	GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;
		if (guicontrol.camOn == false)
		{GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
		GetComponentInChildren<UnityEngine.UI.Image>().sprite = Z1;}
	}
	
	void OnDisable()
	{}
}
