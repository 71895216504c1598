using UnityEngine;

/// <summary>
/// Puts this object under "FireHold" at start so it follows the weapon.
/// </summary>
public class pozicija : MonoBehaviour {
	
	Transform player;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("FireHold").transform;

		transform.parent = player;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
