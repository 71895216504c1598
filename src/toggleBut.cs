/*
 * Each time the object is enabled, sets the attached UI Toggle's isOn to the current
 * guicontrol.camOn value.
 */
using UnityEngine;

public class toggleBut : MonoBehaviour 
{
	public GameObject cam;
	
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{}
	
	void OnEnable()
	{	if (guicontrol.camOn == true)
		{ GetComponent<UnityEngine.UI.Toggle>().isOn = true; }
		else
		{GetComponent<UnityEngine.UI.Toggle>().isOn = false;}
	}
}
