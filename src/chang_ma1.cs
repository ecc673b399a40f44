/*
 * Swaps the material of every object tagged "base" on each left click, alternating between
 * materials[0] and materials[1], so materials needs at least two entries. The tagged objects are
 * found once in Start, so objects created later are not affected.
 */
using UnityEngine;

public class chang_ma1 : MonoBehaviour
{

    public Material[] materials;
    public GameObject[] cubes;

    public bool mouseclick;
    void Start()
    {
        cubes = GameObject.FindGameObjectsWithTag("base");
        mouseclick = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && mouseclick == false)
        {
            change_to_first_climate();
        }
        else if (Input.GetMouseButtonDown(0) && mouseclick == true)
        {

            change_to_second_climate();
        }
    }


    void change_to_first_climate()
    {
        // mouseclick is flipped inside the loop, so when no tagged objects were found it never
        // changes and every click takes the first branch.
        for (int i = 0; i < cubes.Length; i++)
        {
            cubes[i].GetComponent<Renderer>().material = materials[0];
            mouseclick = true;
        }


    }

    void change_to_second_climate()
    {
        for (int i = 0; i < cubes.Length; i++)
        {
            cubes[i].GetComponent<Renderer>().material = materials[1];
            mouseclick = false;
        }


    }

}
