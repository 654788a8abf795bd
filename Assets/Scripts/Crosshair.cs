/*
 * Draws the crosshair texture centred on screen at 80% opacity during each GUI pass, and draws
 * nothing while no texture is assigned.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

	public Texture2D CrosshairImg;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		
		if(CrosshairImg){
			
			GUI.color = new Color(1,1,1,0.8f);
			GUI.DrawTexture (new Rect (Screen.width * 0.5f - CrosshairImg.width * 0.5f, Screen.height * 0.5f -  CrosshairImg.height * 0.5f, CrosshairImg.width, CrosshairImg.height), CrosshairImg);
			// Restores the tint so later GUI drawing is not faded.
			GUI.color = Color.white;
		}
		
	}
}
