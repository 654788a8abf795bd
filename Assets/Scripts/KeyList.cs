/// <summary>
/// String constants for store, share and image links; IMAGE_URL is used as the share image in the
/// facebook button action.
/// </summary>
public class KeyList
{
	public const string RATE_US  	  = "https://play.google.com/store/apps/details?id=com.ixrivan.SniperShooter";
	public const string MORE     	  = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
	
	public const string CONTENT_URL   = "https://play.google.com/store/apps/details?id=com.ixrivan.SniperShooter";					
	public const string IMAGE_URL     = "http://www.studio.example/images/sniper_icon.png";
}
