/*
 * Moves cloud_run down at 18 units per second and deactivates it once its world y reaches 0 or
 * below.
 */
using UnityEngine;

public class cloud_running : MonoBehaviour
{

    public GameObject cloud_run;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        cloud_run.transform.Translate(0f, -18f * Time.deltaTime, 0f);

        if(cloud_run.transform.position.y <= 0)
        {
            cloud_run.SetActive(false);
        }

    }
}
