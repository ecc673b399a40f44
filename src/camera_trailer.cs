/*
 * Keeps the camera still for five seconds after Start, then moves it up its local y axis at 6
 * units per second for as long as the component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camera_trailer : MonoBehaviour
{
    public bool cam_move_tra;
    void Start()
    {
        cam_move_tra = false;
        StartCoroutine(WaitAndStartMoving(5.0f));
    }

    // Update is called once per frame
    void Update()
    {
        if (cam_move_tra == true)
        {
            transform.Translate(0, 6f * Time.deltaTime, 0);
        }

    }

    IEnumerator WaitAndStartMoving(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        cam_move_tra = true;

    }
}
