using UnityEngine;

public class wallpaperDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tag spelling must match what wallPaperGenerate assigns.
        if(collision.tag=="Walpaper")
        {
            Destroy(collision.gameObject);
        }
    }

}
