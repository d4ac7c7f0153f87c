using System;
using UnityEngine;

/// <summary>
/// Sits on the menu's Uimanager. CheckReset runs the one-off reset of the local best scores that
/// the version update asks for (Uimanager.OnRxUpdateClearScore, itself once per install) at most
/// once a session, then calls back.
/// </summary>
public class ClearNativeScore : MonoBehaviour
{
    public void CheckReset(Action onDone)
    {
        if (!GameSetting.isCheckReset)
        {
            GameSetting.isCheckReset = true;
            GetComponent<Uimanager>().OnRxUpdateClearScore();
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
