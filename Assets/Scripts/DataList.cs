/*
 * Names the PlayerPrefs keys used across scenes and folds a finished run into the saved totals,
 * which the two getters return as strings for display.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;


public class DataList  {

	public const String CURRENT_SCORE = "CurrentScore";
	public const String CURRENT_POINTS = "CurrentPoints";
	public const String WAVE_POINTS = "WavePoints";

	public const String VOLUME = "Volume";
	public const String SENSITIVITY = "Sensitivity";
	public const String SCOPE_SENSITIVITY = "ScopeSensitivity";
	public const String INFINITY_MODE_UNLOCKED = "InfinityModeUnlocked";

	public const String TOTAL_COINS = "Coin";
  	public const String TOTAL_SCORE = "Score";
    

   /// <summary>
   /// Note the pairing: CurrentScore is added to Coin and CurrentPoints to Score. Missing keys read
   /// as 0, so a first run with CurrentScore 5 stores Coin 5.
   /// </summary>
   public static void UpdateCoin(){
   	  int coin = PlayerPrefs.GetInt(TOTAL_COINS);
      int score = PlayerPrefs.GetInt(TOTAL_SCORE);

      int current_score = PlayerPrefs.GetInt(CURRENT_SCORE);
      int current_point = PlayerPrefs.GetInt(CURRENT_POINTS);

      PlayerPrefs.SetInt(TOTAL_COINS, coin + current_score);
      PlayerPrefs.SetInt(TOTAL_SCORE, score + current_point);

      PlayerPrefs.Save();
   }

   public static string GetTotalCoins(){
      return PlayerPrefs.GetInt(TOTAL_COINS).ToString();
   }

   public static string GetTotalScore(){
      return PlayerPrefs.GetInt(TOTAL_SCORE).ToString();
   }
 

}
