using UnityEngine;
 
public class MoveSniperGunUp : MonoBehaviour {
 
 // Use this for initialization
 void Start () {

 }
 
 // Update is called once per frame
 void Update () {
  // GameGUI sets stage 2 when the score reaches 15 during stage 1.
  if (PlayerPrefs.GetInt("WavePoints") == 2) {
  }
 }
}
