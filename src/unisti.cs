using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its object 1.5 s after spawn unless Control.stuck is set at Start.
/// </summary>
public class unisti : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// stuck is only read once, in Start; later changes do not matter.
		if (!Control.stuck) 
		{
			StartCoroutine ("unistime");
		}
	}
	IEnumerator unistime()
	{
		yield return new WaitForSeconds(1.5f);

		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
