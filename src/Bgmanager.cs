using UnityEngine;

public class Bgmanager : MonoBehaviour
{
    public GameObject yueliang;
    public GameObject BG;
    public GameObject player;
    private Vector3 destance_yueliang;
    private Vector3 destance_bg;
    // Start is called before the first frame update
    void Start()
    {
        // Offsets are taken once; the moon keeps its starting offset from the player.
        destance_yueliang = yueliang.transform.position - player.transform.position;
       destance_bg = BG.transform.position - player.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moon at (5,3,0), player at (0,0,0); player moves to (2,1,0), moon goes to (7,4,0).
        yueliang.transform.position = destance_yueliang + player.transform.position;
       
      

    }
}
