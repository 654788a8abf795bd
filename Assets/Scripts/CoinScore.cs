/*
 * Copies the stored coin and score totals into the coin and score text of whichever of three menu
 * panels is showing. The copy is made once, and the reload flag then blocks further writes until
 * Reload is called, so the text only changes when a caller asks for a refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinScore : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the first frame in which one of the panels is visible fills its text.
    /// </summary>
    private bool reload = true;

    void Update()
    {
        if (GameStatus.GetCanvasPanel("SelectMapPanel").activeSelf
            || GameStatus.GetCanvasPanel("SelectWeaponPanel").activeSelf
            || GameStatus.GetCanvasPanel("PurchaseMapPanel").activeSelf)
        {
            if (reload)
            {
                // Panels are checked in this order, so if several are active only the first one
                // found is refreshed.
                if (GameStatus.GetCanvasPanel("SelectMapPanel").activeSelf)
                {
                    GameStatus.GetChild("SelectMapPanel", "CoinImage")
                        .transform.FindChild("CoinText").GetComponent<Text>().text = DataList.GetTotalCoins();
                    GameStatus.GetChild("SelectMapPanel", "ScoreImage")
                        .transform.FindChild("ScoreText").GetComponent<Text>().text = DataList.GetTotalScore();
                }
                else if (GameStatus.GetCanvasPanel("SelectWeaponPanel").activeSelf)
                {
                    GameStatus.GetChild("SelectWeaponPanel", "CoinImage")
                        .transform.FindChild("CoinText").GetComponent<Text>().text = DataList.GetTotalCoins();
                    GameStatus.GetChild("SelectWeaponPanel", "ScoreImage")
                        .transform.FindChild("ScoreText").GetComponent<Text>().text = DataList.GetTotalScore();
                }
                else if (GameStatus.GetCanvasPanel("PurchaseMapPanel").activeSelf)
                {
                    GameStatus.GetChild("PurchaseMapPanel", "CoinImage")
                        .transform.FindChild("CoinText").GetComponent<Text>().text = DataList.GetTotalCoins();
                    GameStatus.GetChild("PurchaseMapPanel", "ScoreImage")
                        .transform.FindChild("ScoreText").GetComponent<Text>().text = DataList.GetTotalScore();
                }
                // Cleared only after a visible panel has been filled, so a pending refresh waits
                // until a panel is shown.
                reload = false;
            }
        }
    }

    /// <summary>
    /// Call when the totals may have changed, so the next visible panel is filled again.
    /// </summary>
    public void Reload()
    {
        this.reload = true;
    }
}
