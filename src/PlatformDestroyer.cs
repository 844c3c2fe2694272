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
            // Destroys the parent, removing the whole obstacle row rather than one cube.
            Destroy(col.gameObject.transform.parent.gameObject);
            // Keeps the manager's live count in step so it may spawn again under the limit.
            platManager.totalNumberOfPlatforms--;
        }
    }
}
