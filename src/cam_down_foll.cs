/*
 * Moves this object in its local space every LateUpdate, mostly downward, with the downward speed
 * chosen from fish_animation.hello.
 */
using UnityEngine;

public class cam_down_foll : MonoBehaviour
{
    public GameObject target;
    public float cam_speed;
    public Vector3 campos;

    // Start is called before the first frame update
    void Start()
    {
        cam_speed =-0.9f;

        campos = Camera.main.WorldToViewportPoint(transform.position);
    }

    // Update is called once per frame
    void Update()
    {

        if (campos.y < Screen.height)
        {

        }

        


    }

    private void LateUpdate()
    {
        transform.Translate(-0.02f * Time.smoothDeltaTime, cam_speed * Time.smoothDeltaTime, -0.3f * Time.smoothDeltaTime);


        // The speed set here takes effect from the next LateUpdate: -0.8 while hello is false and
        // -0.5 while it is true, replacing the -0.9 set in Start.
        if(fish_animation.hello == false)
        {
            cam_speed = -0.8f;
        }
        if (fish_animation.hello == true)
        {
            cam_speed = -0.5f;
        }
    }
}
