using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	Scene scene;
	/// <summary>
	/// Looked up on each use so it follows scene after Launch replaces it.
	/// </summary>
	MainMenu Menu { get { return scene["Menu"].GetComponent<MainMenu>(); } }
	/// <summary>
	/// Objects the menu hides on a first launch and shows once a stage starts.
	/// </summary>
	string[] gameplay = { "Camera", "Garage", "Vehicle", "Gamecontroller" };

	public GameTests ()
	{
		// Also rewrites PlayerPrefs.txt; other statics such as Application.loadedLevel and
		// Time.timeScale are not reset between tests.
		PlayerPrefs.DeleteAll();
	}

	void Launch ()
	{
		scene = new Scene();
		// The empty frame delivers Start and the first OnGUI.
		scene.Frame("");
	}

	void StartStage1 ()
	{
		Launch();
		// Play, then stage 1's button, then an empty frame so the objects switched on by the click
		// get Start.
		scene.Frame("click 600 550");
		scene.Frame("click 100 150");
		scene.Frame("");
	}

	[Fact]
	public void FirstLaunchSavesDefaultsHidesGameplayPlaysMusicAndAsksForAnAd ()
	{
		int ads = AdsControl.adsShown;
		Launch();
		Assert.Equal(new[] { 0, 1, 1 }, new[] { "Restart", "sound", "UnlockStages" }.Select(PlayerPrefs.GetInt));
		Assert.All(gameplay, name => Assert.False(scene[name].activeSelf));
		Assert.True(scene["Menu"].GetComponent<AudioSource>().isPlaying);
		Assert.Equal(ads + 1, AdsControl.adsShown);
	}

	[Fact]
	public void SavedRestartSkipsTheMenuOnceAndSavedSoundOffStartsSilent ()
	{
		PlayerPrefs.SetInt("Restart", 1);
		Launch();
		Assert.False(scene["Menu"].activeSelf);
		Assert.All(gameplay, name => Assert.True(scene[name].activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("Restart"));
		// Restart was set back to 0 above, so a new scene keeps its menu on.
		scene = new Scene();
		Assert.True(scene["Menu"].activeSelf);

		PlayerPrefs.SetInt("sound", 0);
		Launch();
		Assert.False(scene["Menu"].GetComponent<AudioSource>().isPlaying);
		// SoundBtnstyle2 is the name Fill gave that GUIStyle field, so this finds the button drawn
		// with it.
		Assert.Contains(GUI.drawn, d => d.StartsWith("button SoundBtnstyle2 "));
	}

	[Fact]
	public void PlayOpensStageSelectionWithUnlockedAndLockedNumberedStagesAndBackReturns ()
	{
		Launch();
		scene.Frame("click 600 550");
		Assert.True(Menu.stageselection);
		scene.Frame("");
		Assert.Single(GUI.drawn, d => d.StartsWith("button Unlockbuttonstyle "));
		Assert.Equal(11, GUI.drawn.Count(d => d.StartsWith("button lockbuttonstyle ")));
		Assert.Contains("label 1 182,205.5 150x150", GUI.drawn);
		// Two-digit numbers start 18 units (9 pixels) further left.
		Assert.Contains("label 10 398,605.5 150x150", GUI.drawn);
		scene.Frame("click 50 30");
		Assert.False(Menu.stageselection);
	}

	[Fact]
	public void Stage1SwitchesGameplayOnAndLaterStagesLoadTheirScene ()
	{
		StartStage1();
		Assert.All(gameplay, name => Assert.True(scene[name].activeSelf));
		Assert.False(scene["Menu"].activeSelf);

		// PlayerPrefs outlives the scene, so the next Launch sees three unlocked stages.
		PlayerPrefs.SetInt("UnlockStages", 3);
		Launch();
		scene.Frame("click 600 550");
		scene.Frame("click 550 150");
		// Stage 2's button goes through Application.LoadLevel, which the stub records, unlike
		// stage 1.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LockedStageOnlyPlaysTheClick ()
	{
		Launch();
		// Reset by hand because loadedLevel is static and an earlier test may have set it.
		Application.loadedLevel = 0;
		scene.Frame("click 600 550");
		// Read after the Play click so only the stage click is counted.
		int clicks = AudioSource.clipsPlayed;
		scene.Frame("click 325 150");
		Assert.Equal(clicks + 1, AudioSource.clipsPlayed);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(scene["Menu"].activeSelf && Menu.stageselection);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesTheMusicAndRemembersIt ()
	{
		Launch();
		AudioSource music = scene["Menu"].GetComponent<AudioSource>();
		scene.Frame("click 150 674");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		scene.Frame("click 150 674");
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void MoreGamesAsksForAnAd ()
	{
		Launch();
		int ads = AdsControl.adsShown;
		scene.Frame("click 600 650");
		Assert.Equal(ads + 1, AdsControl.adsShown);
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndKeepsTheCameraViewAndResumeRestartsThem ()
	{
		StartStage1();
		scene.Frame("click 50 60");
		Assert.Equal(new[] { 0f, 0f }, new[] { Time.timeScale, AudioListener.volume });
		Assert.Equal(1, PlayerPrefs.GetInt("pause"));
		// The camera button still answers while paused.
		scene.Frame("click 950 60");
		Assert.True(scene["View0"].activeSelf);
		scene.Frame("click 50 60");
		Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, AudioListener.volume });
		Assert.Equal(0, PlayerPrefs.GetInt("pause"));
	}

	[Fact]
	public void CameraButtonSwitchesToTheNextViewAndBack ()
	{
		StartStage1();
		scene.Frame("click 950 60");
		Assert.True(scene["View1"].activeSelf && !scene["View0"].activeSelf);
		scene.Frame("click 950 60");
		Assert.True(scene["View0"].activeSelf && !scene["View1"].activeSelf);
	}

	[Fact]
	public void SpeedometerShowsTheSpeedInKmhOver100 ()
	{
		StartStage1();
		scene.Frame("velocity 10 0 0");
		// 10 m/s is 36 km/h, shown as 36/100 = 0.36, compared to 4 decimals.
		Assert.Equal(0.36f, scene["Camera"].GetComponent<MotorCamera>().curRotation, 4);
	}

	[Theory]
	[InlineData("0 0 0", 0, "0 0 0", "stand")]
	[InlineData("0 0 3", 0.5, "0 0 0", "ride")]
	[InlineData("0 0 10", 0, "0 0 0", "ride")]
	[InlineData("0 0 10", 0.5, "0 0 0", "right")]
	[InlineData("0 0 10", -0.5, "0 0 0", "left")]
	[InlineData("0 0 10", 0, "0 5 0", "jump")]
	[InlineData("0 0 -10", 0, "0 0 0", "back")]
	public void RiderClipFollowsSpeedGearTiltAndGround (string velocity, double tilt, string position, string clip)
	{
		// Tilt, position and velocity each persist, so the last frame sees all three. Worked
		// cases: 3 m/s is 10.8 km/h and 10 m/s is 36 km/h; at y 5 a downward ray reaches the
		// ground sphere at y -1 only after 5.5, past groundDistance 1, so groundHit is false;
		// velocity along -z opposes forward (0,0,1), giving gear 0.
		StartStage1();
		scene.Frame("tilt " + tilt);
		scene.Frame("move Vehicle " + position);
		scene.Frame("velocity " + velocity);
		Assert.Equal(clip, scene["Vehicle"].GetComponent<Animation>().playing);
	}

	[Fact]
	public void WallBetweenCameraAndRiderFadesAndComesBackWhenClear ()
	{
		StartStage1();
		Material wall = scene["Wall"].GetComponent<Renderer>().material;
		// Faded from the start, since the wall begins between camera and rider.
		Assert.Equal(0.3f, wall.color.a);
		// Moved 5 to the side, it leaves the line of sight.
		scene.Frame("move Wall 5 0 -5");
		Assert.Equal(1f, wall.color.a);
		// Behind the rider as seen from the camera, it stays opaque.
		scene.Frame("move Wall 0 0 5");
		Assert.Equal(1f, wall.color.a);
	}
}
