/*
 * Moves a CharacterController sideways from the Horizontal input axis while pulling it down at a
 * constant rate of gravity units per second.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class Character : MonoBehaviour
{
	private CharacterController cc;
	public float gravity;
	public float speed;

	private Vector2 moveVector;
	
	public float maxHealth;
	public float currentHealth;
	void Start ()
	{
		cc = GetComponent<CharacterController> ();
	}
	
	void Update ()
	{
		// Reset each frame, so gravity never accumulates into a growing fall speed.
		moveVector = Vector2.zero;
		moveVector.x = Input.GetAxis ("Horizontal") * speed;
		moveVector.y -= gravity;
		cc.Move (moveVector * Time.deltaTime);
	}
	
	public bool isPlayerScreaming ()
	{
		return false;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Platform")
		{
		}
	}
}
