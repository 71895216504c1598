using UnityEngine;

/// <summary>
/// Purchase flags: kupljenaApp starts from the "kupljenaAplikacija" pref that Kupljena and
/// restorePurchase save.
/// </summary>
public class detectSwipe : MonoBehaviour
{
    public static bool pro;
    public static bool kupljenaApp;

    void Awake()
    {
        kupljenaApp = PlayerPrefs.GetInt("kupljenaAplikacija") > 0;
    }
}
