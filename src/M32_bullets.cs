using UnityEngine;

/// <summary>
/// Grenades left in the M32's cylinder.
/// </summary>
public class M32_bullets : MonoBehaviour
{
    public static int Bullets = 6;
}
