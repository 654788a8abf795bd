/*
 * Places the player at one of the positions objects, copying position and rotation and also
 * setting FPSController.originalRotation. NextPosition wraps around: with 3 entries, index 2 moves
 * to 0. The Alpha0 key cycles positions. StartWave1 to StartWave3 choose slots 0 to 2, and waves 4
 * to 6 return to slot 0.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour 
{
	public GameObject[] positions;
	public int index;
	// Use this for initialization
	void Start () 
	{
		ChangeTransform();
	}

	public void NextPosition()
	{
		index++;
		if(index > positions.Length - 1)
		{
			index = 0;
		}

		ChangeTransform();
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Alpha0))
		{
			NextPosition();
		}
	}

	public void ChangeTransform()
	{
		GetComponent<FPSController>().originalRotation = positions[index].transform.rotation;
		transform.position = positions[index].transform.position;
		transform.rotation = positions[index].transform.rotation;
		Debug.Log("Change transform challed");
	}


	public void NextPosition( int index)
	{
		this.index = index;
		ChangeTransform();
	}


	public void StartWave1()
	{
		NextPosition(0);
	}
	public void StartWave2()
	{
		NextPosition(1);
	}
	public void StartWave3()
	{
		NextPosition(2);
	}
	public void StartWave4()
	{
		NextPosition(0);
	}
	public void StartWave5()
	{
		NextPosition(0);
	}
	public void StartWave6()
	{
		NextPosition(0);
	}
}
