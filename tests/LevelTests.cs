/*
 * Plays the level through the host's typed commands and checks what follows: distances and
 * positions, the clip and sound each object plays, what the last OnGUI pass drew, and the static
 * health and mission flags. Game time advances only in whole 0.02 s frames, through Run and Click.
 * The helpers look objects up by name on every use, because scene reloads and the second round
 * replace them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Find returns the first active object with that name, so once the second round starts these
	/// follow the new hero and enemy.
	/// </summary>
	static Transform Hero => GameObject.Find("adventurer").transform;
	static Transform Enemy => GameObject.Find("ArcherPlayer").transform;
	static float Distance => Vector3.Distance(Hero.position, Enemy.position);
	/// <summary>
	/// Maps an angle change into the range -180 to 180: going from 0 to 355 gives (355 + 540) % 360
	/// - 180 = -5.
	/// </summary>
	static float Turned(float from, float to) => (to - from + 540) % 360 - 180;

	static void Hits(int count, string target, string tag)
	{
		// Each hit runs its own frame.
		for (int i = 0; i < count; i++) Run($"hit {target} {tag}");
	}

	[Fact]
	public void EnemyWalksAtTheHeroThenStopsToAttackInRange()
	{
		EnterLevel();
		Run("wait 0.5");
		Assert.InRange(Distance, 2.02f, 7.95f);
		Assert.Equal("enemywalk", Playing("ArcherPlayer"));
		Run("wait 3");
		// The lower bound allows one agent step of 3.5 * 0.02 = 0.07 past 1.99.
		Assert.InRange(Distance, 1.99f - 3.5f * 0.02f, 1.99f);
		var at = Enemy.position;
		Run("wait 3");
		// Once in range, the enemy does not move at all over the next 150 frames.
		Assert.Equal(at, Enemy.position);
		Assert.Contains(Playing("ArcherPlayer"), new[] { "enemyidle", "enemyattack1", "enemyattack2" });
	}

	[Fact]
	public void CombatButtonsShowWithinReachAndPlayTheirClipsThenIdle()
	{
		EnterLevel();
		Run("wait 0.1");
		// At the start the hero is out of reach, and no combat button is drawn.
		Assert.False(Drawn("button attack1 guiSkin[0]"));
		Run("wait 2");
		Assert.True(Distance <= 2.6f);
		// Each entry holds a button, the clip the hero should then play, and the wait before
		// checking; the defence clip is checked after 1.9 s.
		foreach (var (button, clip, hold) in new[] { ("attack1", "enemyattack1", 0.4f), ("defncebtn", "playerdefence", 1.9f), ("attackscnd", "enemyattack2", 0.4f) })
		{
			Click($"button {button} guiSkin[0]");
			Run($"wait {hold}");
			Assert.Equal(clip, Playing("adventurer"));
			Run("wait 2");
			Assert.Equal("playeridle", Playing("adventurer"));
		}
		Run("key A");
		// The A key gives the same clip as the attackscnd button.
		Assert.Equal("enemyattack2", Playing("adventurer"));
		Run("wait 1");
		Assert.Equal("playeridle", Playing("adventurer"));

		// One press returns to idle once, so a later attack is not cut short.
		Click("button attack1 guiSkin[0]");
		Run("wait 0.6");
		Click("button attackscnd guiSkin[0]");
		Run("wait 0.1");
		Assert.Equal("enemyattack2", Playing("adventurer"));
	}

	[Fact]
	public void CombatButtonsHideWhileTimeStopsOrAHealthIsAt25()
	{
		EnterLevel();
		Run("wait 2");
		Click("button pause guiSkin[0]");
		Run("wait 0.1");
		Assert.False(Drawn("button attack1 guiSkin[0]"));
		Click("button guiSkin[7]");
		Run("wait 0.1");
		Assert.True(Drawn("button attack1 guiSkin[0]"));
		// Setting the health directly, with no hit, is enough to hide the buttons on the next
		// frame.
		collisiondetection.HEALTH = 25;
		Run("wait 0.1");
		Assert.False(Drawn("button attack1 guiSkin[0]"));
	}

	[Fact]
	public void HorizontalMovesTheHeroAlongItsZAndItsClipFollowsTheDistance()
	{
		EnterLevel();
		Run("wait 0.5");
		Assert.InRange(Distance, 2.74f, 9.85f);
		Assert.Equal("playerwalk", Playing("adventurer"));
		Run("wait 2");
		float z = Hero.position.z;
		Run("axis Horizontal 10", "wait 0.4");
		// 0.4 s is 20 frames, and the expected shift is 20 * 10 * 0.05 * 0.03 = 0.3 units along z,
		// compared to three decimals.
		Assert.Equal(z + 20 * 10 * 0.05f * 0.03f, Hero.position.z, 3);
		Assert.NotEqual("playerattack1", Playing("adventurer"));
		float seen;
		// Steps one frame at a time; seen keeps the distance from before the last frame, which
		// must fall between 1.2085 and 1.2368 when the attack starts or the distance first drops
		// to 1.2.
		do
		{
			seen = Distance;
			Run("wait 0.02");
		} while (Playing("adventurer") != "playerattack1" && seen > 1.2f);
		Assert.InRange(seen, 1.2085f, 1.2368f);
	}

	[Fact]
	public void HitsOnTheEnemyShrinkItsBarCompleteTheMissionAndKillIt()
	{
		EnterLevel();
		float full = GUI.drawn.Find(d => d.what == "texture clockFG").rect.width;
		Run("hit heroWeapon enemy");
		Assert.Equal("myplayerhit1", Playing("ArcherPlayer"));
		Assert.Equal("enemyhitsound", Sound("heroWeapon"));
		Assert.Equal(1000 - 27, playercollision.HEALTH);
		Assert.True(GUI.drawn.Find(d => d.what == "texture clockFG").rect.width < full);
		Run("hit heroWeapon sowrdcollision");
		Assert.NotNull(GameObject.Find("particle"));
		Assert.Equal("sowrdsound", Sound("heroWeapon"));
		Run("hit heroWeapon enemy");
		Assert.Null(GameObject.Find("particle"));

		// Counting the two earlier enemy hits, 36 hits leave 1000 - 36 * 27 = 28, so the mission
		// is not yet complete; the 37th leaves 1 and completes it while the enemy lives, and the
		// 38th reaches -26 and plays the death.
		Hits(34, "heroWeapon", "enemy");
		Run("wait 0.02");
		Assert.False(gameUI1.missioncomplete);
		Hits(1, "heroWeapon", "enemy");
		Run("wait 0.02");
		Assert.True(gameUI1.missioncomplete);
		Assert.NotEqual("enemydeath", Playing("ArcherPlayer"));
		Hits(1, "heroWeapon", "enemy");
		Assert.True(playercollision.HEALTH <= 0);
		Assert.Equal("enemydeath", Playing("ArcherPlayer"));
		Assert.Equal("enemydeathsound", Sound("heroWeapon"));
	}

	[Fact]
	public void SoundOffSilencesHitsAndTheBackgroundSound()
	{
		EnterLevel();
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("bgsound"));
		PlayerPrefs.SetString("SoundOn", "False");
		Run("hit heroWeapon enemy", "hit heroWeapon sowrdcollision");
		Assert.Null(GameObject.Find("bgsound"));
		Assert.Null(Sound("heroWeapon"));
	}

	[Fact]
	public void HitsOnThePlayerOpenTheMissionFailedScreenAt0()
	{
		EnterLevel();
		// 37 Player hits leave 1000 - 999 = 1, and a hit tagged enemy takes nothing; the 38th
		// Player hit drops HEALTH to -26, which sets the lose flag.
		Hits(37, "enemyWeapon", "Player");
		Hits(1, "enemyWeapon", "enemy");
		Assert.Equal(1000 - 37 * 27, collisiondetection.HEALTH);
		Assert.False(Drawn("texture texGameOver"));
		Hits(1, "enemyWeapon", "Player");
		Run("wait 0.1");
		Assert.True(Drawn("texture texGameOver"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DeathanimStartsTheSecondRoundThenCompletesTheMission()
	{
		EnterLevel();
		Run("wait 2");
		var first = GameObject.Find("adventurer");
		Run("send heroWeapon deathanim", "wait 0.1");
		// Time stops while the round label shows; a click then clears the label and time runs
		// again.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("label"));
		Assert.NotSame(first, GameObject.Find("adventurer"));
		Assert.Equal(new Vector3(0, 0, 0), Hero.position);
		Assert.False(gameUI1.missioncomplete);

		Run("click 100 300", "wait 1");
		Assert.Null(GameObject.Find("label"));
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(new Vector3(0, 0, 0), Hero.position);
		Run("send heroWeapon deathanim");
		Assert.True(gameUI1.missioncomplete);
	}

	[Fact]
	public void PauseStopsTimeAndSoundThenResumesRestartsOrGoesToTheMenu()
	{
		EnterLevel();
		Run("wait 0.1");
		Assert.Equal(1, Printed("Ad: hide banner"));
		Click("button pause guiSkin[0]");
		// With the time scale at 0, deltaTime is 0, so the enemy's agent stays put over the 50
		// frames of wait 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Printed("Ad: heyzap"));
		var at = Enemy.position;
		Run("wait 1");
		Assert.Equal(at, Enemy.position);

		// Style 7 resumes, style 6 reloads the level and style 5 returns to the menu, as the
		// scene-load count and loadedLevel show.
		Click("button guiSkin[7]");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Click("button pause guiSkin[0]");
		Click("button guiSkin[6]");
		Assert.Equal(2, Printed("Scene 1 loaded"));
		Assert.Equal(1, Time.timeScale);
		Click("button pause guiSkin[0]");
		Click("button guiSkin[5]");
		Assert.Equal(0, Application.loadedLevel);

		EnterLevel();
		Run("key Escape");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void MissionCompleteUnlocksTheNextLevelAsksForItsAdThenGoesOn()
	{
		EnterLevel("ButtonTwo");
		// 37 hits bring HEALTH to 1, which is already enough to complete the mission; level 3 is
		// unlocked while level 2 stays locked.
		Hits(37, "heroWeapon", "enemy");
		Run("wait 0.2");
		Assert.True(Drawn("texture missionover"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("Level3"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
		// The time scale is still 1 just after completion and is 0 a further 0.2 s later, by which
		// point the admob ad has been asked for once.
		Run("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Printed("Ad: admob"));

		// Style 20 goes on to level 3, and style 16 on the later screen replays it.
		Click("button guiSkin[20]");
		Assert.Equal(3, mainmenu.LevelSelected);
		Assert.Equal(2, Printed("Scene 1 loaded"));
		Assert.False(gameUI1.missioncomplete);
		Assert.Equal(1, Time.timeScale);

		Run("wait 0.02");
		Hits(37, "heroWeapon", "enemy");
		Run("wait 0.5");
		Assert.Equal(4, PlayerPrefs.GetInt("Level4"));
		Click("button guiSkin[16]");
		Assert.Equal(3, Printed("Scene 1 loaded"));
		Assert.Equal(3, mainmenu.LevelSelected);
		Run("wait 0.02");
		Hits(37, "heroWeapon", "enemy");
		Run("wait 0.1");
		Click("button guiSkin[5]");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MissionFailedAsksForItsAdOnceThenRestartsOrGoesToTheMenu()
	{
		EnterLevel();
		Hits(38, "enemyWeapon", "Player");
		Run("wait 1");
		Assert.Equal(1, Printed("Ad: heyzap"));
		Click("button guiSkin[16]");
		Assert.Equal(2, Printed("Scene 1 loaded"));
		Assert.False(gameUI1.lose);
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.1");
		// After the reload, collisiondetection.Start has set HEALTH back to 1000.
		Assert.Equal(1000, collisiondetection.HEALTH);

		Hits(38, "enemyWeapon", "Player");
		Click("button guiSkin[5]");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsItsScreenThenRestartsOrGoesToTheMenu()
	{
		EnterLevel();
		Run("send gameUI GameOver");
		Assert.True(Drawn("texture texGameOver"));
		Click("button guiSkin[6]");
		Assert.Equal(2, Printed("Scene 1 loaded"));
		Run("wait 0.1");
		Assert.False(Drawn("texture texGameOver"));
		while (!GameObject.Find("playerCamera")) Run("wait 0.1");
		var camera = GameObject.Find("playerCamera").transform;
		var at = camera.position;
		Run("touch Began 300 300 0 0");
		Assert.NotEqual(at, camera.position);
		Run("send gameUI GameOver");
		Click("button guiSkin[5]");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HorseRidesThePointsRearsAndTheRiderGetsOff()
	{
		EnterLevel();
		var horse = GameObject.Find("horse");
		var ride = horse.GetComponent<AutoPath>();
		var rider = GameObject.Find("rider").transform;
		var clips = new List<string>();
		string rearedOn = null, rearSound = null;
		bool playerCameraBeforeRearing = false;
		int frame = 1, runSoundAt = 0;
		// Runs at most 1999 frames, about 40 s, and ends as soon as AutoPath is turned off.
		for (; frame < 2000 && ride.enabled; frame++)
		{
			Run("wait 0.02");
			if (runSoundAt == 0 && Sound("horse") == "runHorseSound") runSoundAt = frame;
			// Records a clip only when it changes, so the list reads as the ride's clip sequence.
			if (clips.Count == 0 || clips[^1] != horse.animation.playing) clips.Add(horse.animation.playing);
			if (horse.animation.playing == "horseTwoLegs" && rearedOn == null)
			{
				(rearedOn, rearSound) = (rider.parent.gameObject.name, Sound("horse"));
				playerCameraBeforeRearing = GameObject.Find("playerCamera") && !GameObject.Find("horseCamera");
			}
		}
		// The run sound first plays between 4.96 and 5.06 s, which is frame 248 to 253.
		Assert.InRange(runSoundAt * 0.02f, 4.96f, 5.06f);
		Assert.Equal(new[] { "horseRun", "horseWalk", "horseTwoLegs", "horseWalk" }, clips);
		Assert.Equal("Bip01 Spine1", rearedOn);
		Assert.Equal("twoLegHorseSound", rearSound);
		Assert.Equal(2 + 1, horse.GetComponent<AudioSource>().plays); // the run sound at 5 and 7 s, the rearing sound once
		Assert.True(playerCameraBeforeRearing);
		Assert.False(ride.enabled);
		// The horse stops between the last two patrol points, at x 36 to 44.
		Assert.InRange(horse.transform.position.x, 36, 44);
		Assert.Equal("cameraPivot", rider.parent.gameObject.name);
		Assert.Equal(new Vector3(0, 0, 0), rider.localPosition);
		Assert.Equal("idle", Playing("rider"));
		Assert.Null(GameObject.Find("horseSaddle/horseSaddle"));

		// A faster horse waits at the last point before getting off, turning back to the first.
		Restart();
		EnterLevel();
		ride = GameObject.Find("horse").GetComponent<AutoPath>();
		ride.patrolWalkSpeed = 10;
		while (ride.enabled) Run("wait 0.1");
		Assert.True(ride.transform.position.x > 43.5f);
		// PlayerLoop.Call logs each exception a script throws by its type and message, so this
		// checks that none of that kind was thrown during the faster ride.
		Assert.Equal(0, Printed("IndexOutOfRangeException: Index was outside the bounds of the array."));
	}

	[Fact]
	public void TouchLookTurnsTheCameraInTheLeftOfTheScreenWithPitchHeld()
	{
		EnterLevel();
		var camera = GameObject.Find("horseCamera").transform;
		Run("touch Moved 100 300 40 10");
		// 40 pixels of sideways drag give 20 degrees of yaw, and 10 pixels give 5 degrees of pitch
		// the other way.
		Assert.Equal(20, camera.eulerAngles.y, 2);
		Assert.Equal(-5, Turned(0, camera.eulerAngles.x), 2);
		Run("touch Moved 100 300 0 100");
		// A further 100 pixels would add another -50 degrees, yet the pitch ends at -20, so it is
		// held there.
		Assert.Equal(-20, Turned(0, camera.eulerAngles.x), 2);
		// A touch at x 1200, in the right part of the 1280-pixel screen, leaves the yaw unchanged.
		Run("touch Moved 1200 300 40 0");
		Assert.Equal(20, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void MouseLookTurnsTheCameraWhileTheButtonIsHeldAndATargetIsSet()
	{
		EnterLevel();
		var camera = GameObject.Find("horseCamera").transform;
		// 10 of Mouse X gives 5 degrees of yaw, and -100 of Mouse Y gives 20 degrees of pitch; a
		// drag in the right part of the screen and a null target both leave the camera unchanged.
		Run("drag 100 300 10 -100");
		Assert.Equal(5, camera.eulerAngles.y, 2);
		Assert.Equal(20, Turned(0, camera.eulerAngles.x), 2);
		Run("drag 1200 300 10 0");
		Assert.Equal(5, camera.eulerAngles.y, 2);
		camera.GetComponent<PcMouseLock>().target = null;
		Run("drag 100 300 10 0");
		Assert.Equal(5, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void OrbitCameraTurnsWithADragZoomsWithinItsRangeAndMovesOnlyWithAFingerDown()
	{
		EnterLevel();
		while (!GameObject.Find("playerCamera")) Run("wait 0.1");
		var camera = GameObject.Find("playerCamera").transform;
		Run("touch Began 300 300 0 0");
		float yaw = camera.eulerAngles.y;
		// The camera starts 12.5 units from the hero; a 90-pixel drag turns it 1.7 degrees, the
		// two-finger spread takes it to 15, and the scroll wheel takes it to 10.
		Assert.Equal(12.5f, Vector3.Distance(camera.position, Hero.position), 2);
		Run("touch Moved 390 300 90 0");
		Assert.Equal(1 + 0.7f, Turned(yaw, camera.eulerAngles.y), 2);
		Run("touch Moved 390 300 0 0 600 300 -40 0");
		Assert.Equal(15, Vector3.Distance(camera.position, Hero.position), 2);
		Run("axis Mouse ScrollWheel 10", "touch Moved 390 300 0 0");
		Assert.Equal(10, Vector3.Distance(camera.position, Hero.position), 2);

		var at = camera.position;
		// Without a touch the camera keeps its place, and while the game is paused even a touch
		// leaves it there.
		Run("wait 0.5");
		Assert.Equal(at, camera.position);
		Click("button pause guiSkin[0]");
		Run("touch Moved 390 300 0 0");
		Assert.Equal(at, camera.position);
	}
}
