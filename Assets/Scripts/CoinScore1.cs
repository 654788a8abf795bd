/*
 * Fills the game over or game completed panel, once per Reload call, with the run's CurrentScore
 * from PlayerPrefs as coins and CurrentPoints as score. In infinity mode the coin text is left
 * untouched and only the score is written.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin Score updates the coins and score accoring to the mode.
/// </summary>
public class CoinScore1 : MonoBehaviour 
{   
    /// <summary>
    /// True until a visible end panel has been filled; Reload sets it again so the next showing is
    /// refreshed.
    /// </summary>
    bool reload=true;


    void Update()
    {
        if (GameStatus.GetCanvasPanel("GameOverPanel").activeSelf || GameStatus.GetCanvasPanel("GameCompletedPanel").activeSelf)
        {

            if (reload)
            {

                // If both panels are active, only the game over panel is refreshed.
                if (GameStatus.GetCanvasPanel("GameOverPanel").activeSelf)
                {
                    if (!GameStatus.InfinityMode)
                    {
                        GameStatus.GetChild("GameOverPanel", "CoinImage")
                        .transform.FindChild("CoinText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
                    }

                    GameStatus.GetChild("GameOverPanel", "ScoreImage")
                            .transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();                    


                }

                else if (GameStatus.GetCanvasPanel("GameCompletedPanel").activeSelf)
                {
                    if (!GameStatus.InfinityMode)
                    {
                        GameStatus.GetChild("GameCompletedPanel", "CoinImage")
                        .transform.FindChild("CoinText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentScore").ToString();
                    }
                    GameStatus.GetChild("GameCompletedPanel", "ScoreImage")
                       .transform.FindChild("ScoreText").GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentPoints").ToString();
                }

                reload = false;
            }

        }
    }

    /// <summary>
    /// Call before an end panel is shown again so its text picks up the new values.
    /// </summary>
    public void Reload()
    {
        this.reload=true;
    }
}
