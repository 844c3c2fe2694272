using UnityEngine;

public class wallMove : MonoBehaviour
{
    public float speed = 2f;
 
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Background scrolls up in local space at speed units per second.
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
}
