// Replacement for LeanTween's LTRect, which no registry here serves: the rect the game draws its score labels in.
using UnityEngine;

public class LTRect
{
	public Rect rect;

	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}
