// A replacement for the outside shooter kit: a target's health, lowered by the hits it takes.
using UnityEngine;

public class Status : MonoBehaviour
{
	public int hp = 100;

	public void ApplyDamage(int damage, Vector3 force, int suffix)
	{
		hp = Mathf.Max(0, hp - damage);
	}
}
