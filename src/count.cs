/*
 * Shows the static round counts as "current/max" in the attached UI Text and redraws it every
 * frame; incBull and decBull change the current count with no bounds.
 */
using UnityEngine;

public class count : MonoBehaviour
{

    UnityEngine.UI.Text txt;
    public static int brojMetkova;
    public static int brojMaxMetkova;
    // Use this for initialization
    void Start()
    {
        txt = gameObject.GetComponent<UnityEngine.UI.Text>();
    }
    public static void incBull()
    {
        brojMetkova++;
    }

    public static void decBull()
    {
        brojMetkova--;
    }


    void Update()
    {
        txt.text = brojMetkova + "/" + brojMaxMetkova;

    }
}
