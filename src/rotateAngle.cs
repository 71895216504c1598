using UnityEngine;

/// <summary>
/// True while the M32's cylinder is swung open; triggerM32 does not fire then.
/// </summary>
public class rotateAngle : MonoBehaviour
{
    public static bool opened;
}
