/*
 * Ends the player's invincibility display: clears iswudi, clears isinvincible only when timeScale
 * is exactly 1, and resets and hides wudishow and wuditu.
 */
using UnityEngine;

public class wuditushanshuo : MonoBehaviour
{
    public void shanshuojieshu() {

        playercontrol._instance.iswudi = false;
        if (Time.timeScale == 1)
        {
            playercontrol._instance.isinvincible = false;
        }
        playercontrol._instance.wudishow.transform.localScale = new Vector3(1f, 1f, 1f);
        playercontrol._instance.wudishow.SetActive(false);
        playercontrol._instance.wuditu.transform.gameObject.SetActive(false);
    }

   
}
