/*
 * Holds shared string and integer constants: two completion messages, three-letter weapon codes
 * and several kill-related counts.
 */
using UnityEngine;

public class Constant
{
	
	public const string FirstMessage = "CONGRATULATION! SURVIVAL MODE HAS BEEN UNLOCKED.";
	public const string RegularMessage = "CONGRATULATION! YOU HAVE FINISHED THE WAVE MODE.";

	public const string SNIPER = "SNP";
	public const string MACHINE_GUN = "MGN";
	public const string ROCKET_LAUNCHER = "RPG";

	public const int PER_KILL = 8;
	public const int PER_KILL_HEALTH = 12;
	public const int WEAPON_DISPLAY_KILL = 20;
	public const int DRONE_DISPLAY_KILL = 31;
}
