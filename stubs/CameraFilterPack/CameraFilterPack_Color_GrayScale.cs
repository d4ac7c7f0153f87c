// Stands in for Camera Filter Pack's CameraFilterPack_Color_GrayScale: a grey-scale camera effect, switched on and off; nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_Color_GrayScale : MonoBehaviour
{
}
