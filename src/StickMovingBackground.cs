/*
 * Scrolls a row of background tiles left in half-second tweens and keeps track of the rightmost
 * tile, which StickMovingBackgroundUnit reads and replaces when it wraps a tile to the right end.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public class StickMovingBackground : MonoBehaviour
{
	public Transform lastBgTransform;
	[SerializeField] private List<Transform> backgrounds;

	public static StickMovingBackground Instance { get; set; }
	public Transform LastBG { get => lastBgTransform; set => lastBgTransform = value; }

    private void Awake()
	{
		Instance = this;
	}

    private void Start()
    {
		// The last entry of the serialized list is taken as the starting rightmost tile.
		lastBgTransform = backgrounds[backgrounds.Count - 1];
        PlayerPrefs.SetInt("showInter", 1);
        PlayerPrefs.Save();
	}

    /// <summary>
    /// Moves every background to the left.
    /// </summary>
    public void MoveBackgrounds()
	{
		for (int i = 0; i < backgrounds.Count; i++)
		{
			// Each tile moves one unit left from where it is now, and then checks whether it has
			// to wrap.
			backgrounds[i].transform.DOMoveX(backgrounds[i].transform.position.x - 1, 0.5f)
				.OnComplete(backgrounds[i].GetComponent<StickMovingBackgroundUnit>().CheckPosition);
		}
	}
}
