using UnityEngine;

/// <summary>
/// Counts wins in score for this run and in totalScore across runs, saved under "totalScore".
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public int score;
    public int totalScore;

    private void Awake()
    {
        instance = this;
    }

    public void AddScore()
    {
        score++;
        totalScore++;
    }

    public void SaveScore()
    {
        PlayerPrefs.SetInt("totalScore", totalScore);
    }

    public void LoadScore()
    {
        totalScore = PlayerPrefs.GetInt("totalScore", 0);
    }
}
