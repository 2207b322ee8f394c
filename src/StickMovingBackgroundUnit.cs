/*
 * Moves one background tile from the left edge to just right of the current rightmost tile after
 * each scroll step.
 */
using UnityEngine;

/// <summary>
/// Controls independent background for StickMovingBackground.
/// </summary>
public class StickMovingBackgroundUnit : MonoBehaviour
{
	/// <summary>
	/// Checks any background position.
	/// If background is too left - main script performs it as the most right background.
	/// </summary>
	public void CheckPosition()
	{
		// Example: a tile that reaches x = -8 jumps to the last tile's x plus 8.19 and becomes the
		// new last tile.
		if (transform.position.x <= -8f)
		{
			transform.position = new Vector2(StickMovingBackground.Instance.LastBG.position.x + 8.19f,
				transform.position.y);
			StickMovingBackground.Instance.LastBG = gameObject.transform;
		}
	}
}
