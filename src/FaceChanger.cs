/*
 * Chooses a face expression once at start and shows it each frame by passing that expression's
 * fixed sprite index to SpriteMeshLink.SelectSprite.
 */
using UnityEngine;

public class FaceChanger : MonoBehaviour
{

	public Sprite[] faces;
	private SpriteMeshLink spriteLink;
	
	public enum FaceStates {idle, cry, angry, derpy,orgasm, angryGrumpy,annoyed, raar };
	public FaceStates faceStates;
	
	void Start ()
	{
		// faceNum counts audioScr wakes, so while it equals 1 the face is idle; otherwise one of
		// the seven other expressions is picked at random.
		if (audioScr.faceNum == 1)
		{
			faceStates = FaceStates.idle;
		}
		else
		{
			// The integer Random.Range excludes its upper bound, giving 1 to 7, so every case is
			// reachable and idle is never picked here.
			switch (Random.Range(1,8))
			{
				case 1:
				faceStates = FaceStates.cry;
					break;
				case 2:
					faceStates = FaceStates.angry;
					break;
				 case 3:
					faceStates = FaceStates.angryGrumpy;
					break;
				case 4:
					faceStates = FaceStates.annoyed;
					break;
				case 5:
					faceStates = FaceStates.derpy;
					break;
				case 6:
					faceStates = FaceStates.orgasm;
					break;
				case 7:
					faceStates = FaceStates.raar;
					break;
				
			}
		}
		spriteLink = GetComponent<SpriteMeshLink>();
	}
	

	void Update ()
	{
		switch(faceStates)
		{
			case FaceStates.idle:
				spriteLink.SelectSprite(3);
				break;
			
			case FaceStates.cry:
				spriteLink.SelectSprite(4);
				break;
				
			case FaceStates.derpy:
				spriteLink.SelectSprite(5);
				break;
				
			case FaceStates.annoyed:
				spriteLink.SelectSprite(6);
				break;
				
			case FaceStates.raar:
				spriteLink.SelectSprite(7);
				break;
				
			case FaceStates.angryGrumpy:
				spriteLink.SelectSprite(8);
				break;
				
			case FaceStates.angry:
				spriteLink.SelectSprite(9);
				break;
				
			case FaceStates.orgasm:
				spriteLink.SelectSprite(10);
				break;
		}
	}
}
