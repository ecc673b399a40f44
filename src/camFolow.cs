/*
 * Eases this object's x and y toward the target each frame while keeping its own z.
 */
using UnityEngine;

public class camFolow : MonoBehaviour
{

    public Transform target;
    public float smooth = 5f;
    void Update()
    {
        transform.position = (Vector3)Vector2.Lerp(transform.position, target.position, Time.deltaTime * smooth) + new Vector3(0f, 0f, transform.position.z);

    }
}
