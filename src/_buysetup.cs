using UnityEngine;

/// <summary>
/// Set when the store reports the purchase; ads and banners are skipped while it is true.
/// </summary>
public class _buysetup : MonoBehaviour
{
    public static bool isbought;
}
