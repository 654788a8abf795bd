// A replacement for the outside shooter kit: the action camera that the presets drive. While in
// action it follows ObjectFollowing (at PositionOffset from it) and looks at ObjectTarget; its
// timers count real frames of 1/60 s, so slow motion does not stretch them.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
	public bool Detected;
	public GameObject ObjectTarget;
	public GameObject ObjectFollowing;
	public Vector3 PositionOffset;
	// How fast the camera closes on the followed object, and how fast that speed falls off.
	public float FollowingMult = 10;
	public float FollowingReduceMult = 0;

	const float frame = 1f / 60;
	float actionLeft, slowLeft, slowScale = 1;

	public void ActionBullet(float seconds)
	{
		InAction = true;
		actionLeft = seconds;
	}

	public void Slowmotion(float scale, float seconds)
	{
		slowScale = scale;
		slowLeft = seconds;
		Time.timeScale = scale;
	}

	void Update()
	{
		if (slowLeft > 0)
		{
			slowLeft -= frame;
			if (slowLeft <= 0)
				EndSlowmotion();
		}
		if (!InAction)
			return;

		if (ObjectFollowing != null)
		{
			Vector3 to = ObjectFollowing.transform.position + PositionOffset;
			transform.position = Vector3.Lerp(transform.position, to, Mathf.Clamp01(FollowingMult * frame));
			FollowingMult = Mathf.Max(1, FollowingMult - FollowingReduceMult * frame);
		}
		if (ObjectTarget != null)
			transform.LookAt(ObjectTarget.transform.position);

		actionLeft -= frame;
		if (actionLeft <= 0)
		{
			InAction = false;
			ObjectFollowing = null;
		}
	}

	// Time goes back to normal unless someone else (a pause) has set it since.
	void EndSlowmotion()
	{
		slowLeft = 0;
		if (Time.timeScale == slowScale)
			Time.timeScale = 1;
	}

	void OnDisable()
	{
		InAction = false;
		if (slowLeft > 0)
			EndSlowmotion();
	}
}
