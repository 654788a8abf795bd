using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour
{
	float alpha = 255;
	// Update is called once per frame
	void Update ()
	{
		if(gameObject.activeSelf)
		{
           
			GameStatus.GetChild ("Canvas", "Dot").SetActive (false);
			// Alpha runs from 255 to 0 at 45 per second, so the panel fades out in about 5.7
			// seconds.
			alpha -= Time.deltaTime * 45;
			GetComponent <Image>().color = new Color(1,1,1,alpha/255);
			transform.FindChild ("Text").GetComponent <Text>().color = new Color(1,1,1,alpha/255);
		
			if(alpha <= 0)
			{	
				alpha = 255;
				GameStatus.GetChild("HudPanel", "WeaponSwapButton").SetActive(true);	
				GameStatus.GetChild ("Canvas", "Dot").SetActive (true);
				
                //increment unlocked wave if player hasnt played it already
                if(PlayerPrefs.GetInt("WavePoints") == PlayerPrefs.GetInt("UnlockedLevelIndex") + 1)
				{
					PlayerPrefs.SetInt ("UnlockedLevelIndex",PlayerPrefs.GetInt("UnlockedLevelIndex")+1);
					if(PlayerPrefs.GetInt("UnlockedLevelIndex") > 5)
					{
						PlayerPrefs.SetInt ("UnlockedLevelIndex",6);		//infinity mode 6
					}
				}
				PlayerPrefs.Save ();
				gameObject.SetActive(false);						//turn off and turn on wavepanel
				GameStatus.GetCanvasPanel("SelectWavePanel").SetActive(true);
			}
		}
	}
}
