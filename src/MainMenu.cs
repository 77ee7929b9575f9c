/*
 * Runs the title screen and the stage-select grid with immediate-mode GUI, laid out in a fixed
 * 2048x1536 space and scaled to the real screen. Awake reads three PlayerPrefs keys. "Restart"
 * decides whether the menu or the gameplay objects start active, "sound" sets music and click
 * sounds, and "UnlockStages" sets how many stages are playable, defaulting to 1. Start copies that
 * count and the build's scene count. OnGUI then draws either the main menu or the stage grid,
 * depending on stageselection. Stage 1 is played in this scene by switching on the gameplay
 * objects; any later stage loads its scene by index.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	//menu
	public Texture2D BGtexture;
	
	public GameObject Gameplaycameera;
	public GameObject Garadge;
	public GameObject Vehicle;
	public GameObject Gamecontroller;
	
	public GUIStyle plybtnstyle;
	public GUIStyle MoreGamebtnstyle;	
	public GUIStyle SoundBtnstyle;
	public GUIStyle SoundBtnstyle2;
	public AudioClip Buttonclicksound;
	public bool sound;
	
	Vector3 scale;
    public float originalWid = 2048f;
    public float originalHeig = 1536f;
	public int x1,y1;
	public int x2,y2;
	public int x3,y3;
	public int x4,y4;
	public int x5,y5;
	public int x6,y6;
	public int x7,y7;
	public int x8,y8;
	public int y9,x9;
	
	//for unlocking the new stages	
	public int dummyvar;
	public bool stageselection;
	/// <summary>
	/// Stages below this index get working buttons, and the rest are drawn locked.
	/// </summary>
	int unlockedstages;
	int totalstages;
	/// <summary>
	/// Indexed by stage number up to totalstages-1, so both arrays need at least as many entries as
	/// there are scenes in the build.
	/// </summary>
	public int[] xvalues;
	public int[] yvalues;
	
	public Texture2D StageselectionBG;
	public Texture2D StageselectionBG2;
	public GUIStyle lockbuttonstyle;
	public GUIStyle Unlockbuttonstyle;
	public GUIStyle textstyle;
	public GUIStyle backbuttonstyle;
	void Awake()
	{		
		Application.targetFrameRate=60;
		// A nonzero Restart skips the menu and goes straight to gameplay; the flag is reset to 0
		// so the next load shows the menu again.
		if(PlayerPrefs.HasKey("Restart"))
		{
			if(PlayerPrefs.GetInt("Restart")==0)
			{
				Garadge.SetActive(false);
				Gameplaycameera.SetActive(false);
				Vehicle.SetActive(false);
				Gamecontroller.SetActive(false);
			}
			else
			{
				// The menu turns itself off, leaving the gameplay objects as they are in the
				// scene.
				gameObject.SetActive(false);
				PlayerPrefs.SetInt("Restart",0);
			}
		}
		else
		{
			PlayerPrefs.SetInt("Restart",0);
			Gameplaycameera.SetActive(false);
			Garadge.SetActive(false);
			Vehicle.SetActive(false);
			Gamecontroller.SetActive(false);
		}
		if(PlayerPrefs.HasKey("sound"))
		{
			if(PlayerPrefs.GetInt("sound")==1)
			{
				audio.Play();
				sound=true;
			}
			else
			{
				sound=false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("sound",1);
			audio.Play();
			sound=true;
		}
		if(PlayerPrefs.HasKey ("UnlockStages"))
		{	
			dummyvar=PlayerPrefs.GetInt ("UnlockStages");
		}
		else
		{
			PlayerPrefs.SetInt ("UnlockStages",1);
			dummyvar=1;
		}
	}
	void showAds()
	{
		AdsControl.Instance.showAds ();
	}
	void Start () {
		stageselection=false;
		showAds();
		unlockedstages=dummyvar;
		// Each scene in the build counts as one stage, locked or not.
		totalstages=Application.levelCount;
	}
	
	void OnGUI()
	{
				
		// On a 1024x768 screen the scale is 0.5 on both axes, so the play button at x 1024 is
		// drawn at 512.
		scale.x =Screen.width/originalWid;
        scale.y =Screen.height/originalHeig;
        scale.z = 1;

        // The saved matrix is put back at the end so GUI drawn elsewhere is not scaled.
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if(stageselection)
        {
			GUI.DrawTexture(new Rect((originalWid-2078),(originalHeig-1566),2115,1597),StageselectionBG);

			GUI.DrawTexture(new Rect((originalWid-1948),(originalHeig-1380),1847,1218),StageselectionBG2  );
			if(GUI.Button(new Rect((originalWid-2024),(originalHeig-1517),206,128),string.Empty,backbuttonstyle))
			{
				stageselection=false;
			}
			for(int x=0;x<unlockedstages;x++)
			{
			
				int xvalue=xvalues[x];
				int yvalue=yvalues[x];
				if(GUI.Button(new Rect((originalWid-xvalue-x1), (originalHeig-yvalue-y1),x4,y4), string.Empty,Unlockbuttonstyle))
				{						
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
					}
					// Stage 1 is this scene, so the gameplay objects are switched on here instead
					// of loading a scene.
					if(x==0)
					{
						Gameplaycameera.SetActive(true);
						Garadge.SetActive(true);
						gameObject.SetActive(false);
						Vehicle.SetActive(true);
						Gamecontroller.SetActive(true);
					}
					else
					{
						// Button x loads scene index x, so stage 3 (x 2) is scene 2.
						Application.LoadLevel(x);
					}
				}		
				// From x 9 the label reads "10" or more, so it starts 18 units further left (196
				// against 214) to make room for two digits.
				if(x>=9) //double-digit numbers
				{
					GUI.Label(new Rect((originalWid-xvalue+196), (originalHeig-yvalue+161),x4,y4), string.Empty+(x+1), textstyle);
				}
				else
				{
					GUI.Label(new Rect((originalWid-xvalue+214), (originalHeig-yvalue+161),x4,y4), string.Empty+(x+1), textstyle);
				}
				
			}
			for(int x=unlockedstages;x<totalstages;x++)
			{
				int xvalue=xvalues[x];
				int yvalue=yvalues[x];	
				// Locked buttons only play the click sound and start nothing.
				if(GUI.Button(new Rect((originalWid-xvalue-x1), (originalHeig-yvalue-y1),x4,y4), string.Empty,lockbuttonstyle))
				{
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
					}
				}	
				if(x>=9) //double -digit numbers
				{
						GUI.Label(new Rect((originalWid-xvalue+196), (originalHeig-yvalue+161),x4,y4), string.Empty+(x+1),textstyle);
				}
				else			
				{
						GUI.Label(new Rect((originalWid-xvalue+214), (originalHeig-yvalue+161),x4,y4), string.Empty+(x+1),textstyle);
				}				
			}
						
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,originalWid,originalHeig),BGtexture);
		
			if(GUI.Button(new Rect((1024),(968),810,270), string.Empty,plybtnstyle))
			{				
				if(sound)
				{
					AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
				}
				stageselection=true;
			}
			
			if(GUI.Button(new Rect((1024),(1198),810,270), string.Empty,MoreGamebtnstyle))
			{
				showAds();

				if(sound)
				{
					AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
				}
			}		
			if(sound)
			{
				// The icon shows the current state, and pressing it plays the click before muting.
				if(GUI.Button(new Rect((200),(1248),200,200), string.Empty,SoundBtnstyle))
				{
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
					}
					sound=false;	
					PlayerPrefs.SetInt("sound",0);
					audio.Pause();
				}
			}
			else
			{
				if(GUI.Button(new Rect((200),(1248),200,200), string.Empty,SoundBtnstyle2))
				{
					sound=true;
					audio.Play();
					// sound was set true just above, so this check always passes and the click
					// plays when unmuting.
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound, transform.position);
					}			
					PlayerPrefs.SetInt("sound",1);
				}
			}
		}
		GUI.matrix = svMat;
	}	
}
