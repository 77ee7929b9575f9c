/*
 * Draws a pause/play toggle and a camera-switch button, laid out in 2048x1536 reference
 * coordinates and scaled to the screen. Pausing sets time scale and listener volume to zero and
 * stores a "pause" flag in PlayerPrefs. The switch button cycles Switch through cameraSwitchView
 * and activates view 0 or view 1. Nothing is drawn once levelclear is set.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour
{
	public GUISkin GUISkin;
	public GUIStyle pausebutton;
    public GUIStyle playbutton;
    public GUIStyle camswitch;
    public bool pause;
    public bool levelclear;
    public float curRotation;
    public CarController car;
         
    public Transform[] cameraSwitchView;

    private Vector3 scale;
    public float originalWid = 2048.0f;
    public float originalHeig = 1536.0f;
    public int x1;
    public int y1;
    public int x2;
    public int y2;
    public int x3;
    public int y3;
    public int x4;
    public int y4;
    public float progress;
    public int Switch;
    
	void Start ()
	{
		// Time.timeScale persists across scene loads, so it is reset to 1 here. Then view 0 is
		// shown and view 1 hidden, which needs at least two entries.
		pause = false;
		Time.timeScale = 1;
		levelclear = false;
		cameraSwitchView[0].gameObject.SetActive(true);
		cameraSwitchView[1].gameObject.SetActive(false);
	}

    void OnGUI()
    {
		// A 1024-wide screen gives scale.x 0.5, so the switch button at x 1832 lands at 916.
		scale.x = Screen.width / originalWid; // calculate hor scale
        scale.y = Screen.height / originalHeig; // calculate vert scale
        scale.z = 1;
        // The matrix is restored at the end so later GUI drawing is unscaled.
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        
		GUI.depth = 0;
        if(!levelclear)
        {
        	curRotation = car.CurrentSpeed / 100;
     
            if(!pause)
            {
                if (GUI.Button(new Rect(10,17,187,211),string.Empty,pausebutton))
                {
                    pause = true;
                    PlayerPrefs.SetInt("pause",1);
                    // Zero time scale also blocks camera cycling below until play is pressed.
                    Time.timeScale = 0;
                    AudioListener.volume = 0; 
                }
            }else
            {
                if (GUI.Button(new Rect(10,17,187,211),string.Empty,playbutton))
                {
                    pause = false;
                    PlayerPrefs.SetInt("pause",0);
                    Time.timeScale = 1;
                    AudioListener.volume = 1; 
                }
            }
            if (GUI.Button(new Rect(1832,17,187,211),string.Empty,camswitch))
            {
                // While paused, Switch stays the same, but the views are still re-applied from it.
                if (Time.timeScale != 0)
                {
                    Switch++;
               		// The index wraps to 0 past the last view; with two views it alternates 0, 1,
               		// 0.
               		if(Switch > cameraSwitchView.Length-1)
                	{
                		Switch = 0;
                	}
                }
               // Any Switch other than 0 activates view 1, so only the first two views are ever
               // shown.
               if (Switch == 0)
               {
                	cameraSwitchView[0].gameObject.SetActive(true);
					cameraSwitchView[1].gameObject.SetActive(false);
               }else
               {
               		cameraSwitchView[1].gameObject.SetActive(true);
					cameraSwitchView[0].gameObject.SetActive(false);
               }
            }
        }
        GUI.matrix = svMat;
    }

}
