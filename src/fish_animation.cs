using UnityEngine;

public class fish_animation : MonoBehaviour
{
    public static bool hello;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            hello = !hello;
        }
    }
}
