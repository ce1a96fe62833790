// Stand-in for the camera filter pack's blur effect: an image effect with nothing to draw here.
using UnityEngine;

public class CameraFilterPack_Blur_Focus : MonoBehaviour
{
}
