/*
 * Each frame this eases the object's rotation toward the static angle rotate about the z axis,
 * with the axis reversed when _gameControl.mirror is set. The Slerp factor is rotateFloat normally
 * and a fixed 0.05 in slow motion, so the turn settles more slowly.
 */
using UnityEngine;

public class shakeRotate : MonoBehaviour {
	
	public static float rotateFloat = 0.5f;
	public static float rotate;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!_gameControl.slowmo) 
		{
			if (!_gameControl.mirror) 
			{	
				Quaternion rot = Quaternion.AngleAxis(rotate, Vector3.forward);
				transform.rotation = Quaternion.Slerp (transform.rotation, rot, rotateFloat);
			}
			else 
			{
				Quaternion rot = Quaternion.AngleAxis(rotate, Vector3.back);
				transform.rotation = Quaternion.Slerp (transform.rotation, rot, rotateFloat);
			}
		} else 
		{
			Quaternion rot = Quaternion.AngleAxis(rotate, _gameControl.mirror ? Vector3.back : Vector3.forward);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, 0.05f);
		}
	}
}
