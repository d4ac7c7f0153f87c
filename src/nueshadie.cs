/*
 * Deactivates the GameObject this component is attached to when die is called.
 */
using UnityEngine;

public class nueshadie : MonoBehaviour
{
 

    public  void die()
    {
        // The object is disabled, not destroyed, so it can be reactivated.
        transform.gameObject.SetActive(false);
    }
}
