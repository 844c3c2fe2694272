// Stand-in for SpriteMeshLink, a class of an outside Unity asset: it holds a list of sprites and shows one.
using System.Collections.Generic;
using UnityEngine;

public class SpriteMeshLink : MonoBehaviour
{
    public List<Sprite> sprites = new();
    // The sprite shown.
    public Sprite sprite;

    public void SelectSprite(int index) => sprite = sprites[index];
}
