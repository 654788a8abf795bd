using UnityEngine;
 
public class RotatePivot : MonoBehaviour {
    public float valueForMovement;
 
 // Use this for initialization
 void Start () {

 }
 
 // Update is called once per frame
 void Update () {
  // Turns about local Y at valueForMovement degrees per second, independent of frame rate. A value
  // of 90 gives a quarter turn each second.
  this.gameObject.transform.Rotate (0, valueForMovement * Time.deltaTime, 0);
 }
}
