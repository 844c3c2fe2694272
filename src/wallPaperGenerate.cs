using UnityEngine;

public class wallPaperGenerate : MonoBehaviour
{
    public GameObject wallpaper;
    // Start is called before the first frame update
    void Start()
    {
        GameObject sc = Instantiate(wallpaper);
        sc.transform.tag = "Walpaper";
       
        sc.transform.position = transform.position;
        // Parents to this object's parent so the copy shares that hierarchy.
        sc.transform.parent = transform.parent.transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Each time a wallpaper reaches this trigger a new copy spawns here, giving endless scrolling.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag=="Walpaper")
        {
            GameObject sc = Instantiate(wallpaper);
            sc.transform.tag = "Walpaper";

            sc.transform.position = transform.position;
            sc.transform.parent = transform.parent.transform;
            }
    }
}
