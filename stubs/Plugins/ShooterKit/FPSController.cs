// A replacement for the outside shooter kit: the first-person view control. Aim turns the view
// from originalRotation by the drag times the sensitivity; Jump makes a short hop.
using UnityEngine;

public class FPSController : MonoBehaviour
{
	public Quaternion originalRotation;
	public float sensitivityX = 5;
	public float sensitivityY = 5;
	const float jumpSpeed = 4;

	float rotationX, rotationY, lift, liftSpeed;

	void Awake()
	{
		originalRotation = transform.rotation;
	}

	public void Aim(Vector2 drag)
	{
		if (drag == Vector2.zero)
			return;
		rotationX += drag.x * sensitivityX;
		rotationY = Mathf.Clamp(rotationY + drag.y * sensitivityY, -60, 60);
		transform.rotation = originalRotation * Quaternion.Euler(-rotationY, rotationX, 0);
	}

	public void Jump(bool jump)
	{
		if (jump && lift <= 0)
			liftSpeed = jumpSpeed;
		if (lift <= 0 && liftSpeed <= 0)
			return;
		float step = liftSpeed * Time.deltaTime;
		liftSpeed -= 9.81f * Time.deltaTime;
		if (lift + step < 0)
		{
			step = -lift;
			liftSpeed = 0;
		}
		lift += step;
		transform.position += Vector3.up * step;
	}
}
