// Stands in for Camera Filter Pack's CameraFilterPack_Drawing_BluePrint (with the project's SetColor): a blueprint-drawing camera effect; a switch only, nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_Drawing_BluePrint : MonoBehaviour
{
    // Picks the line colour scheme number i (0 to 7); nothing is drawn here, so nothing keeps it.
    public void SetColor(int i)
    {
    }
}
