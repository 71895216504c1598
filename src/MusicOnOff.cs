using UnityEngine;

/// <summary>
/// Music setting; guicontrol mutes the menu music while it is off.
/// </summary>
public class MusicOnOff : MonoBehaviour
{
    public static bool musicOn = true;
}
