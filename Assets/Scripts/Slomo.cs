/*
 * Keeps the root object turned toward an enemy. Awake finds one object tagged Enemy and one tagged
 * Enemy22, and each frame the root faces the first while it exists, else the second.
 */
using UnityEngine;
 
public class Slomo : MonoBehaviour {
    private GameObject enemy1,enemy2;
 
 // Use this for initialization
 void Awake () {
  enemy1 = GameObject.FindWithTag("Enemy");
  enemy2 = GameObject.FindWithTag("Enemy22");
 }
    void Start()
    {

    }
    
 // Update is called once per frame
 void Update () {
    if (this.gameObject.activeSelf) {
   
			if (enemy1) {
				
			this.gameObject.transform.root.LookAt(enemy1.transform);
	} else if (enemy2)
         {
             this.gameObject.transform.root.LookAt(enemy2.transform);
         }
   }
 }
}
