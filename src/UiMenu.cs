using UnityEngine;

/// <summary>
/// A panel's open and close. The callers open a panel by showing it and enabling this component;
/// disabling the component, or ClosedMenu, closes the panel (hides its GameObject).
/// </summary>
public class UiMenu : MonoBehaviour
{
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
