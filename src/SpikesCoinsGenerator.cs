/*
 * Places one coin at a time beside a random spike, switching between the left and right walls on
 * each call. The spike positions come from `AutomaticSpikes` lists, so those must be filled, which
 * happens at game start, before the first call. On restart, every coin under `coinsLayer` is
 * removed and the next coin goes on the left again.
 */
using UnityEngine;

public class SpikesCoinsGenerator : MonoBehaviour
{
    public static SpikesCoinsGenerator Instance { get; set; }

    [SerializeField] GameObject coinPrefab;
    [SerializeField] Transform coinsLayer;

    GameObject spike;

    /// <summary>
    /// Holds only the most recently spawned coin. Older coins are reached through `coinsLayer`
    /// children.
    /// </summary>
    public GameObject coin;

    bool flip = true;

    Vector2 coinPosition;

    void Awake() {
        Instance = this;
    }

    void Start() {
        SpikesManager.onRestart += SpikesManager_onRestart;
    }

    void OnDestroy() {
        SpikesManager.onRestart -= SpikesManager_onRestart;
    }

    private void SpikesManager_onRestart() {
        flip = true;

        // Coins are parented to `coinsLayer`, so the loop below would catch this one too. Destroy
        // is deferred to the end of the frame, so a second destroy of the same object does no
        // harm.
        if (coin != null) {
            Destroy(coin);
        }

        foreach (Transform child in coinsLayer) {
            Destroy(child.gameObject);
        }
    }

    public void GenerateNewCoin() {
        if (flip) {
            // The int overload of `Random.Range` excludes Count, so the index is always valid
            // while the list is non-empty.
            spike = AutomaticSpikes.Instance.LeftSpikesList[Random.Range(0, AutomaticSpikes.Instance.LeftSpikesList.Count)];
            // The coin sits 1 unit inward from the spike: +1 toward the centre for the left wall,
            // -1 for the right.
            coinPosition = new Vector2(spike.transform.position.x + 1f, spike.transform.position.y);
        }
        else {
            spike = AutomaticSpikes.Instance.RightSpikesList[Random.Range(0, AutomaticSpikes.Instance.RightSpikesList.Count)];
            coinPosition = new Vector2(spike.transform.position.x - 1f, spike.transform.position.y);
        }

        flip = !flip;

        coin = Instantiate(coinPrefab);
        coin.transform.SetParent(coinsLayer);
        coin.transform.localScale = new Vector2(0.5f, 0.5f);
        coin.transform.position = coinPosition;
    }
}
