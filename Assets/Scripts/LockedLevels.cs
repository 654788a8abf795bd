using UnityEngine;
using System.Collections;

public class LockedLevels : MonoBehaviour {

	public GameObject previousLevels;
	// Use this for initialization
	void Start () 
	{
		previousLevels.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Shows the previousLevels object for 2 seconds.
	/// </summary>
	public void Locked()
	{
		previousLevels.SetActive(true);
		StartCoroutine ("HideMe");
	}

	IEnumerator HideMe () 
	{
		yield return new WaitForSeconds(2);
		previousLevels.SetActive(false);
	}
}
