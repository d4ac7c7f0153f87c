using UnityEngine;

public class awardcoin : MonoBehaviour
{
   
    float z;
    float x;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        
        // Destroys the pickup once it is more than 20 units behind the player along z.
        if (transform.position.z - playercontrol._instance.transform.position.z < -20)
        {
            Destroy(gameObject);
        }
    }
}
