/*
 * Spawns random spike rows on the left and right walls and clears them, driven by game start,
 * restart and player flip events. At start, `onStart` fills the two lists with the children of the
 * wall groups. Each flip calls `GenerateSpikes`, which hides every spike and then shows a random
 * set on one wall, switching wall each time. How many spikes appear depends on `GetRange`, which
 * reads the score from `SpikesManager`. `SpikesCoinsGenerator` reads the public lists to place
 * coins next to spikes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AutomaticSpikes : MonoBehaviour
{
    public static AutomaticSpikes Instance { get; set; }

    [SerializeField] GameObject leftGroup, rightGroup;

    List<GameObject> leftSpikesList = new List<GameObject>();
    /// <summary>
    /// Exposes the live list, not a copy. `SpikesCoinsGenerator` picks coin anchor spikes from it.
    /// </summary>
    public List<GameObject> LeftSpikesList { get { return leftSpikesList; } }

    List<GameObject> rightSpikesList = new List<GameObject>();
    public List<GameObject> RightSpikesList { get { return rightSpikesList; } }

    /// <summary>
    /// True from game start until the first generated row. That row also spawns the first coin.
    /// </summary>
    bool firstTap;
    /// <summary>
    /// True means the next row goes on the left wall. It flips after every row.
    /// </summary>
    bool flip;

    void Awake() {
        Instance = this;
    }

    void Start() {
        SpikesManager.onStart += onStart;
        SpikesManager.onRestart += onRestart;
        SpikesPlayerController.onFlip += onFlip;
    }

    void OnDestroy() {
        SpikesManager.onStart -= onStart;
        SpikesManager.onRestart -= onRestart;
        SpikesPlayerController.onFlip -= onFlip;
    }

    void onStart() {
        firstTap = true;
        flip = true;

        // Index i is read from both groups, so `rightGroup` needs at least as many children as
        // `leftGroup`.
        if (leftGroup != null) {
            for (int i = 0; i < leftGroup.transform.childCount; i++) {
                leftSpikesList.Add(leftGroup.transform.GetChild(i).gameObject);
                rightSpikesList.Add(rightGroup.transform.GetChild(i).gameObject);
            }
        }
    }

    void onRestart() {
        ResetSpikesState();
    }

    void onFlip() {
        GenerateSpikes();
    }

    /// <summary>
    /// Expects at least eight entries in each list, one per spike slot on a wall.
    /// </summary>
    void ResetSpikesState() {
        for (int i = 0; i < 8; i++) {
            leftSpikesList[i].SetActive(false);
            rightSpikesList[i].SetActive(false);
        }
    }

    void GenerateSpikes() {
        int leftRightLength;

        // `Random.Range` excludes its upper bound for ints, so the +1 makes the top of the tier
        // possible. At 7 points the tier is {2,3}, so 2 or 3 spikes appear.
        int rangeForGenerating = Random.Range(GetRange()[0], GetRange()[1] + 1);
        // A shuffled 0..7 gives distinct indexes, so the first N entries light N different spikes
        // with no repeats.
        int[] randomIndexes = GetRandomSpikes(8, 0);

        // Hides the previous row before the new one is shown, so only one wall has spikes at a
        // time.
        ResetSpikesState();

        if (flip) {
            flip = false;
            leftRightLength = leftGroup.transform.childCount;

            for (int i = 0; i < rangeForGenerating; i++) {
                leftSpikesList[randomIndexes[i]].SetActive(true);
            }
        }
        else {
            flip = true;
            leftRightLength = rightGroup.transform.childCount;

            for (int i = 0; i < rangeForGenerating; i++) {
                rightSpikesList[randomIndexes[i]].SetActive(true);
            }
        }

        // Only the first row spawns a coin. Later coins come from `SpikesCoin` when the player
        // picks one up.
        if (firstTap) {
            firstTap = false;
            SpikesCoinsGenerator.Instance.GenerateNewCoin();
        }
    }

    /// <summary>
    /// Builds min..min+length-1 and shuffles it with Fisher–Yates. Each j is drawn from 0..i, which
    /// gives every order the same chance. With length 8 and min 0, a result might be
    /// {5,2,7,0,3,6,1,4}.
    /// </summary>
    int[] GetRandomSpikes(int length, int min = 0) {
        int resultLength = length;

        int[] randomArray = Enumerable.Range(min, resultLength).ToArray();

        // A new time-seeded generator is made on every call.
        System.Random rnd = new System.Random();
        for (int i = resultLength - 1; i >= 1; i--) {
            int j = rnd.Next(i + 1);

            var tmp = randomArray[j];
            randomArray[j] = randomArray[i];
            randomArray[i] = tmp;
        }

        return randomArray;
    }

    /// <summary>
    /// Maps the current score to an inclusive {min, max} spike count. The thresholds are checked in
    /// order, so 12 points falls in the ≤20 tier and gives {3,4}. Above 30 points the result is
    /// {4,6}.
    /// </summary>
    int[] GetRange() {
        int currentPoints = SpikesManager.Instance.CurrentPoints;

        if (currentPoints <= 5) {
            return new int[2] { 1, 2 };
        }
        else if (currentPoints <= 10) {
            return new int[2] { 2, 3 };
        }
        else if (currentPoints <= 20) {
            return new int[2] { 3, 4 };
        }
        else if (currentPoints <= 30) {
            return new int[2] { 4, 5 };
        }
        else {
            return new int[2] { 4, 6 };
        }
    }
}
