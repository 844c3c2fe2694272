using UnityEngine;

public class ObstacleSet : MonoBehaviour
{
    public float speed;

    // Update is called once per frame
    void Update()
    {
        // Moves in local space, so a rotated obstacle set travels along its own up axis.
        transform.Translate((Vector2.up*speed) *Time.deltaTime) ;
    }
}
