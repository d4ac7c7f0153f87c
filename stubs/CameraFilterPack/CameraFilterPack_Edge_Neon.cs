// Stands in for Camera Filter Pack's CameraFilterPack_Edge_Neon: a neon edge camera effect, switched on and off; nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_Edge_Neon : MonoBehaviour
{
}
