/*
 * Keeps the running score and mirrors it into ScoreText on every change; Awake publishes Instance
 * for other components.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour
{
    public static ScoreUI Instance;
    public Text ScoreText;
    private int score;
    private void Awake()
    {
        Instance = this;
    }
    public void RestData()
    {
        score = 0;
        ScoreText.text = score.ToString();
    }
    public void AddScore(int n)
    {
        score += n;
        ScoreText.text = score.ToString();
    }
}
