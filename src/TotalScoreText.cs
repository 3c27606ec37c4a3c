/*
 * Calls ScoreManager's LoadScore once at start, then shows its totalScore in the label every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalScoreText : MonoBehaviour
{
    public Text totalScoreText;

    void Start()
    {
        ScoreManager.instance.LoadScore();
    }

    void Update()
    {
        totalScoreText.text = "Total Score: " + ScoreManager.instance.totalScore;
    }
}
