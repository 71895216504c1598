using UnityEngine;

/// <summary>
/// The M32 cylinder's position, stepped by triggerM32 on each launch.
/// </summary>
public class vulcan_cyl : MonoBehaviour
{
    public static int pozicija;
}
