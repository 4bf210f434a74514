// Stand-in for the 2D Toolkit plug-in's sprite: keeps the sprite id shown.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}
