using UnityEngine;
using UnityEngine.UI;
 
public class HideInfBanners : MonoBehaviour {

    public SimpleGoogleAdmobScript adManager;
    // Use this for initialization
    void Start () {
            // Hides the banner when this object starts, so an inline banner doesn't overlap this
            // screen.
            adManager.HideBanner();
    }

    // Update is called once per frame
    void Update () {

    }
}
