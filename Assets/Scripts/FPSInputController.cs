using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour {

	private GunHanddle gunHanddle;
	private FPSController FPSmotor ;
	private TouchScreenVal touchMove, touchAim, touchShoot, touchZoom;		//touches for moving aiming shooting zooming

	void Start () 
	{
		Application.targetFrameRate = 60;
		// Touch zones are fixed at Start, so a later resolution or orientation change is not
		// reflected.
		touchMove 	= new TouchScreenVal (new Rect(Screen.width*0.1f, 0   			   , Screen.width*0.7f, Screen.height));//left
		// A 200 by 200 pixel zone, 400 pixels from the right edge and 200 from the top.
		touchZoom	= new TouchScreenVal (new Rect(Screen.width		-400, Screen.height-200,          200,           200));//right
	}
	void Awake () 
	{
		FPSmotor = GetComponent <FPSController>() ;					//reference to FPSController for player control
		gunHanddle = GetComponent <GunHanddle>();
	}
	
	
	void Update () 
	{
        

		if (!GameGUI.isPause && !GameGUI.isGameOver)	//if game is not paused then control the player
		{                          
			Vector2 aim 		= touchMove.OnDragDirection(true);		//get the direction of the touch and pass it to the Aim() function 
			FPSmotor.Aim( aim ); 
            
            Vector2 move 		= touchMove.OnTouchDirection (false);

			FPSmotor.Jump( Input.GetButton ("Jump"));				//pass the input of button jump to the Jump() function of FPSController

			if(touchZoom.OnTouchPress()) 
			{
				gunHanddle.Zoom();
			}
		}
	}


}
