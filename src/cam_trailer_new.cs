/*
 * Pushes the camera forward along z until it reaches -9 and clamps it there. Five seconds after
 * that, it tilts the camera up once by 0.1 degree and sets cam_upwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cam_trailer_new : MonoBehaviour
{
    public GameObject star_ship;
    public bool cam_tra;
    public bool cam_upwards;
    void Start()
    {
        cam_tra = false;
        cam_upwards = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (cam_tra == false)
        {
            transform.Translate(0, 0, 0.6f * Time.deltaTime);
        }
        if (transform.position.z >= -9f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -9f);
            // cam_tra becomes true just after this check, so the coroutine starts only on the
            // first frame the clamp applies.
            if (cam_tra == false)
            StartCoroutine(WaitAndTiltUp(5.0f));
            cam_tra = true;
        }

        Debug.Log(transform.eulerAngles.x);
    }

    IEnumerator WaitAndTiltUp(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        cam_upwards = true;
        transform.Rotate(-0.1f, 0f, 0f);

    }
}
