// Stand-in for the 2D Toolkit (tk2d) that the HUD scripts use: a sprite and a text mesh that keep
// their sprite id and text. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
