// Stands in for Camera Filter Pack's CameraFilterPack_Drawing_BluePrint (with the project's SetColor): a blueprint-drawing camera effect; only its colours are kept, nothing is drawn here.
using UnityEngine;

public class CameraFilterPack_Drawing_BluePrint : MonoBehaviour
{
    // The colour schemes SetColor picks from: 0 is the plain blueprint white, the rest tint the lines.
    private static readonly Color[] LineColors =
    {
        new Color(1f, 1f, 1f, 1f),
        new Color(1f, 0.84f, 0f, 1f),
        new Color(0f, 0.9f, 1f, 1f),
        new Color(1f, 0.2f, 0.2f, 1f),
        new Color(0.3f, 1f, 0.3f, 1f),
        new Color(0.8f, 0.3f, 1f, 1f),
        new Color(1f, 0.5f, 0f, 1f),
        new Color(1f, 0.4f, 0.8f, 1f)
    };

    public Color LinesColor = new Color(1f, 1f, 1f, 1f);

    // Picks line colour number i (0 to 7); any other number leaves the colour as it is.
    public void SetColor(int i)
    {
        if (i >= 0 && i < LineColors.Length)
        {
            LinesColor = LineColors[i];
        }
    }
}
