/*
 * Moves this object's Y between an open height of 50 and a closed height of -400, both scaled by
 * GameManager.screenResAdjustment, and copies the open flag into main.cameraDrawerActive.
 */
using UnityEngine;

public class CameraDrawer : MonoBehaviour {

    Main main;
    public GameObject toolBar;
    public bool drawerOpen;
    float targetYPos = -400;

    // Use this for initialization
    void Start () {
        // Both drawer methods use main, so this lookup must run before either is called; Start
        // does not move the object, it only clears the flag.
        main = GameObject.Find("main").GetComponent<Main>();
        drawerOpen = false;
    }

    public void testFunction()
    {
        closeDrawer();
    }

    public void openDrawer()
    {

        // Calling openDrawer while already open closes the drawer, so it acts as a toggle.
        if( drawerOpen == true)
        {
            closeDrawer();
        }
        else
        {
            
            main.cameraDrawerActive = drawerOpen = true;
            targetYPos = 50 * GameManager.screenResAdjustment;
            Vector3 newPos = this.transform.position;
            newPos.y = targetYPos;
            this.transform.position = newPos;
        }
        

    }

    public void closeDrawer()
    {
        main.cameraDrawerActive = drawerOpen = false;
        targetYPos = -400 * GameManager.screenResAdjustment;

        Vector3 newPos = this.transform.position;
        newPos.y = targetYPos;
        this.transform.position = newPos;
    }
}
