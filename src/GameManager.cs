/*
 * Keeps a single GameManager across scene loads: the first instance persists and any later
 * duplicate destroys itself, while PlayerLost only logs a message.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void PlayerLost()
    {
        Debug.Log("Player lost");
    }




}
