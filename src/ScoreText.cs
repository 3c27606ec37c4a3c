/*
 * Rewrites the label every frame with the score held by the shared ScoreManager instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    public Text scoreText;
    public ScoreManager scoreManager;

    private void Update()
    {
        scoreText.text = "Score: " + ScoreManager.instance.score;
    }
}
