/*
 * Scrolls the material's main texture upward by speed times elapsed time; for example, speed 0.5
 * gives an offset of (0, 1) after two seconds.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{

	public float speed;
	private Vector2 scrollDirection;
	private float scrollDistance;
	private Material materialReference;

	void Start ()
	{
		materialReference = GetComponent<MeshRenderer>().material;
		scrollDirection = Vector2.up;
		
	}
	
	void Update ()
	{
		scrollDistance += Time.deltaTime * speed;
		
		materialReference.SetTextureOffset("_MainTex", scrollDirection * scrollDistance);
	}
}
