using UnityEngine;

/// <summary>
/// Walks a wave-mode soldier through its way points in order with its run clip. It halts when a
/// shot stops it (Stop keeps the clip the caller plays) and idles at the end of its route.
/// </summary>
public class iMove : MonoBehaviour
{
	public Transform[] wayPoints = new Transform[0];
	public float speed = 3f;
	public string runClip = "Run";
	public string idleClip = "Idle";

	private int point;
	private bool moving;

	void Start()
	{
		StartMove();
	}

	void Update()
	{
		if (moving)
		{
			Vector3 target = wayPoints[point].position;
			transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (transform.position == target)
			{
				point++;
				if (point >= wayPoints.Length)
				{
					PlayIdle();
				}
			}
		}
	}

	/// <summary>
	/// Goes on toward the next way point, or walks the route again once it was finished.
	/// </summary>
	public void StartMove()
	{
		if (point >= wayPoints.Length)
		{
			point = 0;
		}
		if (wayPoints.Length == 0)
		{
			PlayIdle();
			return;
		}
		moving = true;
		GetComponent<Animation>().CrossFade(runClip);
	}

	public void Stop()
	{
		moving = false;
	}

	public void PlayIdle()
	{
		moving = false;
		GetComponent<Animation>().CrossFade(idleClip);
	}
}
