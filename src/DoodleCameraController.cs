/*
 * The Doodle jump camera: it follows the player upward and never down, and gives the view's left
 * and right edges in world x. When the player falls below the view the run ends once: the end
 * panel shows, the height is registered as the score and the coins are saved.
 */
using UnityEngine;

public class DoodleCameraController : MonoBehaviour
{
    public static DoodleCameraController Instance { get; set; }

    [SerializeField] private Transform player;
    [SerializeField] private GameObject endGamePanel;

    private Camera doodleCamera;
    private bool gameEnded;

    public float CameraLeftBound => transform.position.x - doodleCamera.orthographicSize * doodleCamera.aspect;
    public float CameraRightBound => transform.position.x + doodleCamera.orthographicSize * doodleCamera.aspect;

    private void Awake()
    {
        Instance = this;
        doodleCamera = GetComponent<Camera>();
    }

    private void LateUpdate()
    {
        if (player.position.y > transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, player.position.y, transform.position.z);
        }

        if (!gameEnded && player.position.y < transform.position.y - doodleCamera.orthographicSize)
        {
            EndGame(Mathf.RoundToInt(transform.position.y));
        }
    }

    private void EndGame(int score)
    {
        gameEnded = true;
        endGamePanel.SetActive(true);

        MinigamesCoinsManager.Instance.SaveCoins();
        MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_DoodleJump, score);

        MinigamesResultPanel.Instance.SetValues(score, MinigamesCoinsManager.Instance.CurrentCoins,
            MinigamesScoreManager.Instance.HighScore.ToString());
    }
}
