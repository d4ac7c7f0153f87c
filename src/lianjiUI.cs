/*
 * Resets the player's combo count to zero when the static flag is true, the player isn't
 * invincible and Player1Skill returns false, except in the matching boss scene.
 */
using UnityEngine;

public class lianjiUI : MonoBehaviour
{
    public static bool huibuhuiduan;
    public void Lianjishuguilin()
    {
        // Because && short-circuits, Player1Skill runs only when the first two checks pass.
        if (huibuhuiduan==true && playercontrol._instance.isinvincible == false && playercontrol._instance.Player1Skill() == false)
        {
            //BOSS场景的人间束归林无效
            if (GameManger._instance.isBossScence && BossManager._instance.isChenNianBoss)
            {
                return;
            }
            playercontrol._instance.mSetLianjinum(0);
        }
    }
}
