/*
 * Holds the player's alive flag and switches the canvas between its playing and dead layouts. The
 * HUD health bar's fill serves as the only health value. CheckDie, called after damage, ends play
 * once the fill is at or below 0: it hides the HUD, scope and dot, shows the death text and turns
 * the gun off through GunHanddle. Reset undoes that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PlayerStatus {

    static public bool IsPlayerAlive = true;

    static public void CheckDie()
    {
        // A fill at or below 0 counts as death; any value above 0, however small, keeps the player
        // alive.
        if(GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount <= 0)
        {
            IsPlayerAlive = false;
            GameStatus.GetCanvasPanel("HudPanel").SetActive(false);
            GameStatus.GetChild("Canvas", "Scope").SetActive(false);
            GameStatus.GetChild("Canvas", "Dot").SetActive(false);
            GameStatus.GetChild("Canvas", "DiedText").SetActive(true);
            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().PlayerActive(false);
            GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount = 0;

        }
    }

    /// <summary>
    /// Restores a living player: the HUD shown again, full bar, cleared hiding flag, gun re-enabled
    /// and the default gun selected.
    /// </summary>
    static public void Reset()
    {
        IsPlayerAlive = true;
        GameStatus.GetCanvasPanel("HudPanel").SetActive(true);
        // The scope stays hidden on reset, and only the dot crosshair shows.
        GameStatus.GetChild("Canvas", "Scope").SetActive(false);
        GameStatus.GetChild("Canvas", "Dot").SetActive(true);
        GameStatus.GetChild("Canvas", "DiedText").SetActive(false);
        Player.Hiding = false;
        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().PlayerActive(true);
        GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount = 1;
        GameStatus.CurrentGun = "SNP";
    }
}
