// Stands in for the iOS native-share plug-in GJCNativeShare (the store review request).
using UnityEngine;

/// <summary>
/// Logs the store review request.
/// </summary>
public class GJCNativeShare : MonoSingleton<GJCNativeShare>
{
    public void Commentaries()
    {
        Debug.Log("GJCNativeShare.Commentaries: store review requested");
    }
}
