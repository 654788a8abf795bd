// A replacement for the outside shooter kit: a screen rectangle read for touches (pixels, y from
// the bottom). With normalize the direction comes back with length 1.
using UnityEngine;

public class TouchScreenVal
{
	Rect area;

	public TouchScreenVal(Rect area)
	{
		this.area = area;
	}

	// How far a finger in the rectangle moved this frame.
	public Vector2 OnDragDirection(bool normalize)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Moved && area.Contains(touch.position))
				return normalize ? touch.deltaPosition.normalized : touch.deltaPosition;
		}
		return Vector2.zero;
	}

	// Where a finger in the rectangle is, from the rectangle's centre.
	public Vector2 OnTouchDirection(bool normalize)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (area.Contains(touch.position))
			{
				Vector2 direction = touch.position - area.center;
				return normalize ? direction.normalized : direction;
			}
		}
		return Vector2.zero;
	}

	// Whether a finger came down in the rectangle this frame.
	public bool OnTouchPress()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && area.Contains(touch.position))
				return true;
		}
		return false;
	}
}
