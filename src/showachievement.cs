using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The achievement pop-up shown at the settlement of a run.
/// </summary>
public class showachievement : MonoBehaviour
{
    public Text des;
}
