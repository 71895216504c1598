using UnityEngine;

/// <summary>
/// Total shots fired, reported to the leaderboard by Home; it starts from the "ukupnometkova" pref
/// that Home saves.
/// </summary>
public class _gplay : MonoBehaviour
{
    public static int ukupnometkova;

    void Awake()
    {
        ukupnometkova = PlayerPrefs.GetInt("ukupnometkova");
    }
}
