/*
 * Keeps the boss's first child facing the player on every physics step. While isboss is set, it
 * fires "bossattack" on floorcreat.enmylist[0]'s Animator. BossAttack takes 2 life and plays
 * "playerbeaten".
 */
using UnityEngine;

public class bosscontrol : MonoBehaviour
{
    
     private float bosstime = 3.5f;

     private void FixedUpdate()
    {

        transform.GetChild(0).LookAt(playercontrol._instance.transform.position);
        if (playercontrol._instance.isboss)
        {
            // In FixedUpdate, deltaTime is the fixed step. The first attack comes after 3.5 s and
            // each later one after 4 s.
            bosstime -= Time.deltaTime;
            if (bosstime <= 0)
            {
                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("bossattack");
                bosstime = 4;
            }
        }
    }
       
        
    


     public void BossAttack()
    {
        GameManger.num_lifetime -=2;
        StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.gameObject, "playerbeaten", true));
        StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.gameObject, "playerbeaten", false));
    }
}
