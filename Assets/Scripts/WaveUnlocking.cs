using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The wave buttons of a panel: waves 1 to UnlockedLevelIndex + 1 can be pressed, the rest are
/// locked. The buttons are set at start, after Reload, and when the saved progress changes while
/// the panel shows (the wave complete panel is up when the next wave unlocks).
/// </summary>
public class WaveUnlocking : MonoBehaviour
{
	public Button[] waveButtons;

	private bool reload = true;
	private int shownIndex;

	void Update()
	{
		int unlocked = PlayerPrefs.GetInt("UnlockedLevelIndex");
		if (reload || unlocked != shownIndex)
		{
			// Button i is wave i + 1.
			for (int i = 0; i < waveButtons.Length; i++)
			{
				waveButtons[i].interactable = i <= unlocked;
			}
			shownIndex = unlocked;
			reload = false;
		}
	}

	public void Reload()
	{
		this.reload = true;
	}
}
