using UnityEngine;

/// <summary>
/// On the camera: while enabled, the picture is mirrored left to right.
/// </summary>
[RequireComponent(typeof(Camera))]
public class Mirror : MonoBehaviour
{
    public static bool Ogled;

    void OnEnable()
    {
        Camera cam = GetComponent<Camera>();
        cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
    }

    void OnDisable()
    {
        GetComponent<Camera>().ResetProjectionMatrix();
    }
}
