/*
 * Handles a bullet hit after playing the sound and the base handling. A drone or tank hit calls
 * Die on this object's own component, passing whether the bullet was a rocket. A health pack hit
 * heals the player and removes the pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hit_Normal1 : AS_BulletHiter
{
	public DummyTarget waterTarget;
	
	public void Start(){
		waterTarget=GetComponent<DummyTarget> ();
	}

	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio(hit.point);
		base.OnHit (hit, bullet);



		
		if (hit.transform.tag == "Drone") {	
		
			GetComponent<Drone> ().Die(hit.point,bullet.tag== "BazookaRocket");
			
		}

		if (hit.transform.tag == "Tank") {

			GetComponent<Tank> ().Die(hit.point, bullet.tag== "BazookaRocket");

		}

		if (hit.transform.tag == "HealthPack") {
		
			hit.transform.GetComponent<BoxCollider>().enabled = false;
						
			// Adds 0.5 only while the bar is below 0.9, so 0.4 becomes 0.9. The pack is destroyed
			// either way.
			if(GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount<0.9f){
			GameStatus.GetCanvasPanel("HudPanel").transform.FindChild("HealthBar").GetComponent<Image>().fillAmount+=0.5f;
			
			}
			
			Destroy(hit.transform.gameObject);
		}
		

		
	
	}
	
	
}
