using UnityEngine;

/// <summary>
/// 摄像机跟随 (boss scenes): keeps the camera at distance from the player, along the direction
/// it was placed at in the scene, looking at the player. The boss contact tweens distance out
/// and back (playercontrol.cs:3507, 3535).
/// </summary>
public class CamFollow : MonoBehaviour
{
    public static CamFollow _instance;

    // Inspector value: the distance ZhiNian's fight returns to after a contact.
    public float distance = 17f;

    private Vector3 mDirection;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        mDirection = new Vector3(0f, 0.4f, -1f).normalized;
        if (playercontrol._instance != null)
        {
            Vector3 away = transform.position - playercontrol._instance.transform.position;
            if (away.sqrMagnitude > 0.0001f)
            {
                mDirection = away.normalized;
            }
        }
    }

    void LateUpdate()
    {
        if (playercontrol._instance == null)
        {
            return;
        }
        Vector3 target = playercontrol._instance.transform.position;
        transform.position = target + mDirection * distance;
        transform.LookAt(target);
    }
}
