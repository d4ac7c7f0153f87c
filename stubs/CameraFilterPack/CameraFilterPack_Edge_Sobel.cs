// Stands in for Camera Filter Pack's CameraFilterPack_Edge_Sobel: a Sobel edge camera effect, switched on and off; nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_Edge_Sobel : MonoBehaviour
{
}
