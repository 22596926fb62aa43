// Stand-in for the ex2D sprite plugin: a sprite-font text and a bordered sprite's width, which is all the game calls.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text = string.Empty;
}

public class exSpriteBorder : MonoBehaviour
{
	public float width;
}
