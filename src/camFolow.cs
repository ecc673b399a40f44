using UnityEngine;

public class camFolow : MonoBehaviour
{

    public Transform target;
    public float smooth = 5f;
    void Update()
    {
        transform.position = Vector2.Lerp(transform.position, target.position, Time.deltaTime * smooth);

    }
}
