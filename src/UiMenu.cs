using UnityEngine;

/// <summary>
/// A panel's open and close: enabling the component opens the panel (its GameObject shown),
/// disabling it or ClosedMenu closes it (hidden).
/// </summary>
public class UiMenu : MonoBehaviour
{
    void OnEnable()
    {
        gameObject.SetActive(true);
    }

    void OnDisable()
    {
        // Only a close of the menu itself hides the panel; a panel hidden from outside or
        // destroyed keeps the component enabled.
        if (!enabled)
        {
            gameObject.SetActive(false);
        }
    }

    public void ClosedMenu()
    {
        enabled = false;
        gameObject.SetActive(false);
    }
}
