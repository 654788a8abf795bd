/*
 * Drives the sniper scope through zoomIndex: -1 is unscoped, 0 opens the scope, and 1 and 2 zoom
 * further. Update eases the main camera's field of view toward 60, 20, 15 or 5 for the current
 * index, sets look sensitivity, toggles scope and HUD items, and publishes the state through
 * zoomForMuzzle and SniperScript.isZooming. GetZoom toggles the scope on and off, while ZoomIn and
 * ZoomOut step between levels once it is open.
 */
using UnityEngine;

public class ZoomInOut : MonoBehaviour {
    bool zoomin;
    float step;
    float speed = 15;
    /// <summary>
    /// GetZoomIn and GetZoomOut keep it between 0 and 2, so only GetZoom or TurnOffZoom return it
    /// to -1.
    /// </summary>
    int zoomIndex = -1;
    public static bool zoomForMuzzle = false;
    bool zoomEnabled;
    public FPSController fpsControl;
     public  GameObject Scope;
     public GameObject crosshair;

     public GameObject pauseButton;
     public GameObject movementLeftButton;
     public GameObject starPanel;
     public GameObject movementRightButton;
    // Use this for initialization
	void Start()
    {

        zoomForMuzzle = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        UpdateZoom();
	}
    public void ZoomIn()
    {
        GetZoomIn();
    }
    public void ZoomOut()
    {
        GetZoomOut();
    }
    void UpdateZoom()
    {
        if (zoomIndex == -1)
        {           
            // Lerp with a factor of 2.5 times deltaTime closes a share of the remaining gap each
            // frame, about 4% at 60 fps, so the view eases in rather than jumping.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, 2.5f * Time.deltaTime);
            zoomForMuzzle = false;
            fpsControl.sensitivityX = 2.5f;
            fpsControl.sensitivityY = 2.5f;       

            Scope.SetActive(false);
            pauseButton.SetActive(true);
            movementLeftButton.SetActive(true);
            movementRightButton.SetActive(true);
            starPanel.SetActive(true);
            crosshair.SetActive(true);
            SniperScript.isZooming = false;
        }
        else if (zoomIndex == 0)
        {            
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, 2.5f * Time.deltaTime);
            zoomForMuzzle = true;
            fpsControl.sensitivityX = 1.5f;
            fpsControl.sensitivityY = 1.5f;
            
            Scope.SetActive(true);
            pauseButton.SetActive(false);
            movementLeftButton.SetActive(false);
            movementRightButton.SetActive(false);
            starPanel.SetActive(false);
           crosshair.SetActive(false);
            SniperScript.isZooming = true;
            
        }
        // Levels 1 and 2 only change view and sensitivity; scope and HUD visibility stay as level
        // 0 left them.
        if(zoomIndex==1)
        {
            crosshair.SetActive(false);
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 15, 2.5f * Time.deltaTime);
            zoomForMuzzle = true;
            fpsControl.sensitivityX = 1.5f;
            fpsControl.sensitivityY = 1.5f;
            SniperScript.isZooming = true;
        }
        else if (zoomIndex == 2)
        {
            crosshair.SetActive(false);
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 5, 2.5f * Time.deltaTime);
            zoomForMuzzle = true;
            fpsControl.sensitivityX = 1.5f;
            fpsControl.sensitivityY = 1.5f;
            SniperScript.isZooming = true;
        }
    }
    public void GetZoom()
    {
        // Any index other than 0, including 1 and 2, jumps to 0; only at 0 does a call close the
        // scope.
        if (zoomIndex!=0)
        {
            zoomIndex = 0;
            Debug.Log("Zoom Index :" + zoomIndex);
        }
        else if(zoomIndex!=-1)
        {
            zoomIndex = -1;
            ZoomInOut.zoomForMuzzle = false;
            Debug.Log("Index :" +zoomIndex);
        }
    }
    public void GetZoomIn()
    {
        // Zooming in needs the scope open; at -1 the call is ignored.
        if (zoomIndex >= 0)
        {
            zoomIndex += 1;
            if (zoomIndex > 2)
            {
                zoomIndex = 2;
            }
        }
    }
    public void GetZoomOut()
    {
        if(zoomIndex>0)
        {
            zoomIndex -= 1;
            if (zoomIndex < 0)
            {
                zoomIndex = 0;
            }
        }            
    }
    /// <summary>
    /// This function turns the zoom off completely
    /// </summary>
    public void TurnOffZoom()
    {
        zoomIndex = -1;
        ZoomInOut.zoomForMuzzle = false;
    }
    public void FullZoomOut()
    {
        // One Lerp step only: a single call moves the view just part of the way toward 60.
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, 2.5f * Time.deltaTime);
        zoomForMuzzle = false;
        Scope.SetActive(false);
    }
    public void ReloadZoomAt(int fov)
    {
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, fov, 2.5f * Time.deltaTime);
    }
}
