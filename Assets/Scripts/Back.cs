using UnityEngine;

public class Back : MonoBehaviour 
{
    // Update is called once per frame
    void Update ()
    {
        // Escape is the back key on Android, so this also handles the device back button.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
           GameStatus.GoBackCanvas();    
        }
	}
}
