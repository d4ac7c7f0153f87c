using DG.Tweening;
using UnityEngine;

/// <summary>
/// 陈年Boss地板移动: a ChenNian floor comes at the player along z at speed and waits in front of
/// the player. A hit sends it into the player and removes it (MoveTo); when the boss dies every floor
/// stops for good (BossDie).
/// </summary>
public class BossChenNianFloorMove : MonoBehaviour
{
    // Units a second (inspector value; a miss sets it back to 30, playercontrol.cs:2297).
    public float speed = 30f;

    // Floors stop this far in front of the player.
    private const float StopDistance = 1.5f;
    // A hit floor reaches the player in one move time (playercontrol.movetime).
    private const float HitMoveTime = 0.15f;

    private bool mIsHit;
    private bool mIsDead;

    void Update()
    {
        if (mIsHit || mIsDead || playercontrol._instance == null)
        {
            return;
        }
        // Floors keep their lane and height and close in along z.
        float toPlayer = playercontrol._instance.transform.position.z - transform.position.z;
        float room = Mathf.Abs(toPlayer) - StopDistance;
        if (room <= 0)
        {
            return;
        }
        float step = Mathf.Min(speed * Time.deltaTime, room);
        transform.position += new Vector3(0f, 0f, toPlayer > 0 ? step : -step);
    }

    /// <summary>
    /// The floor was hit: it flies to pos and is removed with what stands on it.
    /// </summary>
    public void MoveTo(Vector3 pos)
    {
        mIsHit = true;
        transform.DOMove(pos, HitMoveTime).OnComplete(() => Destroy(gameObject));
    }

    public void BossDie()
    {
        mIsDead = true;
    }
}
