/*
 * Places a copy of the wallpaper prefab at its own position on start, under the same parent and
 * tagged Walpaper. It places another whenever a Walpaper-tagged collider enters its trigger.
 * wallpaperDestroy removes tagged copies.
 */
using UnityEngine;

public class wallPaperGenerate : MonoBehaviour
{
    public GameObject wallpaper;
    // Start is called before the first frame update
    void Start()
    {
        GameObject copy = Instantiate(wallpaper);
        copy.transform.tag = "Walpaper";
       
        copy.transform.position = transform.position;
        // The copy becomes a sibling rather than a child, so it does not follow this object's own
        // transform.
        copy.transform.parent = transform.parent;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag=="Walpaper")
        {
            GameObject copy = Instantiate(wallpaper);
            copy.transform.tag = "Walpaper";

            copy.transform.position = transform.position;
            copy.transform.parent = transform.parent;
            }
    }
}
