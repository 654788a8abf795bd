/// <summary>
/// Holds thirteen string constants that give one shared name to each screen or panel, so code can
/// refer to a screen through a constant instead of a repeated literal; being const, each value is
/// fixed when compiled.
/// </summary>
public class ScreenList
{
  public const string MAIN_MENU       = "MainMenuPanel";
  public const string EXIT            = "ExitPanel";
  public const string SETTING         = "SettingPanel";
  public const string SELECT_MAP      = "SelectMapPanel";
  public const string PURCHASE_MAP    = "PurchaseMapPanel";
  public const string SELECT_WEAPON   = "SelectWeaponPanel";
  public const string LOADING         = "LoadingPanel";
  public const string SELECT_WAVE     = "SelectWavePanel";
  public const string GAMEPLAY        = "GamePlay";
  public const string HUD             = "HudPanel";
  public const string PAUSED          = "PausedPanel";
  public const string GAME_OVER       = "GameOverPanel";
  public const string GAME_COMPLETED  = "GameCompletedPanel";
}
