// Stands in for Camera Filter Pack's CameraFilterPack_FX_Spot: a spotlight vignette camera effect; only its radius is kept, nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_FX_Spot : MonoBehaviour
{
    // Size of the lit circle, 0 (all dark) to 1.
    public float Radius = 0.5f;
}
