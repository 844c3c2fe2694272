/*
 * Each trigger entry spawns a background copy at spawnPosition minus offset; odd-numbered copies
 * are turned 180 degrees about Y with their scroll speed reversed.
 */
using UnityEngine;

public class BackgroundChainer : MonoBehaviour
{
	public GameObject background;
	public Transform spawnPosition;
	public Vector3 offset;
	private int copies = 0;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void OnTriggerEnter(Collider other)
	{
		GameObject copy = Instantiate(background);
		copies += 1;
		copy.transform.position = spawnPosition.position - offset;
		if (copies % 2 != 0)
		{
			copy.transform.Rotate(new Vector3(0, 180, 0));
			copy.GetComponent<BackgroundScroll>().speed *= -1;
			
		}
	}
}
