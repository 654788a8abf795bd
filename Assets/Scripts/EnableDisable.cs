using UnityEngine;
 
/// <summary>
/// Holds two camera references assigned in the Inspector.
/// </summary>
public class EnableDisable : MonoBehaviour {
public GameObject mainCamera, myCamera;

 // Use this for initialization
 void Start () {
    
 }
 // Update is called once per frame
 void Update () {
  if (this.gameObject.activeSelf == true) {
  }

 }
}
