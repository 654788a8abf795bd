// A replacement for the outside shooter kit: a marker for targets such as water (no member is used).
using UnityEngine;

public class DummyTarget : MonoBehaviour
{
}
