using UnityEngine;

public class PlatformDestroyer : MonoBehaviour
{
    ObstacleSetManager platManager;
    // Start is called before the first frame update
    void Start()
    {
        platManager = FindObjectOfType<ObstacleSetManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Platform")
        {
            // Untags the row's cubes so that its other cubes entering this frame do not count it again.
            foreach (Transform cube in col.gameObject.transform.parent) cube.gameObject.tag = "Untagged";
            // Destroys the parent, removing the whole obstacle row rather than one cube.
            Destroy(col.gameObject.transform.parent.gameObject);
            // Keeps the manager's live count in step so it may spawn again under the limit.
            platManager.totalNumberOfPlatforms--;
        }
    }
}
