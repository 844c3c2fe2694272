using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{
    int row;

    public float pointA = 14;
    public float delay;
    public float speed;

    public Transform start;
    public Transform end;

    private bool canSpawn;
    
    // Start is called before the first frame update
    void Start()
    {
        canSpawn = true;
    }

    // Update is called once per frame
    void Update()
    {
        
        if (canSpawn)
        {
            // Random.Range with int bounds gives 1 to 12 cubes per side.
            row = Random.Range(1, 13);
            Spawn(row);
            canSpawn = false;
            StartCoroutine(DelayTimer());
        }
    }
    IEnumerator DelayTimer()
    {
        yield return new WaitForSeconds(delay);
        canSpawn = true;
    }
    void Spawn(int row)
    {
        GameObject platformParent = new GameObject();
        
        print(row);
        for (int i = 0; i < row; i++)
        {
            GameObject leftPlatform = GameObject.CreatePrimitive(PrimitiveType.Cube);
            GameObject rightPlatform = GameObject.CreatePrimitive(PrimitiveType.Cube);

            // Cubes sit one unit apart outward from pointA, e.g. pointA 14 and 3 cubes gives x =
            // 14, 15, 16 and -14, -15, -16.
            leftPlatform.transform.position = new Vector3(pointA + (i), start.position.y, 0);
            rightPlatform.transform.position = new Vector3(-pointA - (i), start.position.y, 0);

            leftPlatform.transform.SetParent(platformParent.transform);
            rightPlatform.transform.SetParent(platformParent.transform);
        }
        // Runs after all cubes are parented so every child gets the 2D collider and tag.
        foreach (Transform cube in platformParent.transform)
        {
            cube.gameObject.tag = "Platform";
            // The 3D collider from CreatePrimitive does not take part in 2D physics, so it is
            // swapped for a BoxCollider2D that 2D triggers see; it goes at once, as the engine refuses
            // a 2D collider beside a 3D one.
            DestroyImmediate(cube.GetComponent<BoxCollider>());
            cube.gameObject.AddComponent<BoxCollider2D>();
        }
        platformParent.tag = "Platform";
        // Gives the whole row one shared upward movement at the generator's speed.
        platformParent.AddComponent<ObstacleSet>();
        platformParent.GetComponent<ObstacleSet>().speed = speed;
    }

    

}
