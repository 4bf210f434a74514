/*
 * Each test builds a Level, optionally with stored preferences given as key=value strings, sends
 * commands such as begin, drag, fire, zoom and wait, and then checks the scene, HUD texts, statics
 * and sounds. Begun is the shared entry for tests that need play already started, and RuleTests
 * reuses both helpers. The stub's Find and FindObjectOfType return only objects that are active in
 * the hierarchy, so a null from them means the object is hidden or absent. A drag turns the view
 * by one degree for every sixty pixels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the example's level, its typed commands and frames.
public class JobTests
{
	/// <summary>
	/// Most jobs need play to have started, because fire and drag do nothing before begin, as
	/// RuleTests shows.
	/// </summary>
	internal static Level Begun(params string[] prefs)
	{
		Level level = new Level(prefs);
		level.Run("begin");
		return level;
	}

	internal static bool Playing(string sound)
	{
		return Constants.getAudioFromContainer(sound).isPlaying;
	}

	[Fact]
	public void GunUnlockTableHoldsMaxKeysEntriesAndNoGunStartsUnlocked()
	{
		new Level();
		// The unlock table is filled when the level is built and holds exactly maxKeys entries,
		// and gun 1 is locked on a fresh start.
		Assert.Equal(GunsUnlockData.maxKeys, GunsUnlockData._GunsUnlockData.Count);
		Assert.False(Constants.getIsGunUnLocked(1));
	}

	[Fact]
	public void WeatherPlaysRainAndThunderAndQuietStopsTheRain()
	{
		Level level = new Level();
		SoundManager weather = SoundManager.GetInstance();
		level.Run("rain");
		Assert.True(weather.Rain.isPlaying);
		level.Run("thunder");
		Assert.Single(new[] { weather.Thunder1, weather.Thunder2, weather.Thunder3 }, t => t.isPlaying);
		level.Run("quiet");
		Assert.False(weather.Rain.isPlaying);
	}

	[Fact]
	public void MissionScreenShowsObjectiveAndBeginStartsTheMission()
	{
		Level level = new Level();
		Assert.Equal("2", level.sniper.beginScreenObjective.text);
		Assert.All(level.sniper.d2txt.text.Split('\n'), l => Assert.InRange(l.Length, 1, 32));
		level.Run("begin");
		Assert.False(level.sniper.beginScreen.activeSelf);
		Assert.True(level.hud.hudItems.activeSelf && level.hud.gameItems.activeSelf && level.hud.TutorialPanel.activeSelf);
		Assert.Equal("2", level.hud.enemiesLeft.text);
		Assert.True(level.sniper._SniperAnimator.GetBool("DrawGun"));
		Assert.False(level.sniper.isMovementDisabled);
		// With all three tutorial flags stored, begin leaves no active TutorialPanel; because Find
		// ignores inactive objects, the null also covers a hidden panel.
		Begun("StoreTutorialShown=1", "Level5TutorialShown=1", "Level3TutorialShown=1");
		Assert.Null(GameObject.Find("TutorialPanel"));
		level = new Level();
		// Start is invoked directly, with no current level data and a blank bullet text, and must
		// still fill the text with the magazine's five rounds.
		LMC.currentLevelData = null;
		level.sniper.gunBullets.text = "";
		typeof(MouseLook).GetMethod("Start", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(level.sniper, null);
		Assert.Equal("5", level.sniper.gunBullets.text);
	}

	[Fact]
	public void PromoWeaponIsOfferedAndTheFirstBeginOnlyClosesItsPanel()
	{
		Level level = new Level("promo=7");
		Assert.True(level.sniper.promoPanel.activeSelf);
		Assert.False(level.hud.missionDialog.activeSelf);
		Assert.True(level.sniper.GunsSection[6].activeSelf);
		// The first begin only closes the promo panel and shows the mission dialog, so a second
		// begin is needed to start play.
		level.Run("begin");
		Assert.False(level.sniper.promoPanel.activeSelf);
		Assert.True(level.hud.missionDialog.activeSelf && level.sniper.beginScreen.activeSelf);
		level.Run("begin");
		Assert.False(level.sniper.beginScreen.activeSelf);
	}

	[Fact]
	public void SelectedGunIsLoadedWithItsStoredStats()
	{
		Level level = new Level("SelectedGun=3", "AirGunCapacity2=7", "AirGunZoom2=4", "AirGunStability2=60");
		// SelectedGun=3 maps to section index 2, and the stats stored under suffix 2 give a
		// 7-round magazine, a 15 degree minimum field of view and, with stability 60 stored, an
		// offset of 2.
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 24).Where(i => level.sniper.GunsSection[i].activeSelf));
		Assert.Equal("7/7", level.sniper.gunBullets.text + level.sniper.gunCapacity.text);
		Assert.Equal(15f, level.sniper.minFOV);
		Assert.Equal(2f, level.sniper.maxStabilityOffset, 4);
	}

	[Fact]
	public void DragTurnsTheViewAndTheSliderSetsTheZoomLevel()
	{
		Level level = Begun();
		// At sixty pixels a degree, 600 pixels across turn the yaw to 10, and 300 pixels down the
		// other axis tilt the pitch to -5, which reads back as 355.
		level.Run("drag 600 300");
		Vector3 look = level.sniper.transform.localEulerAngles;
		Assert.Equal(10f, look.y, 2);
		Assert.Equal(355f, look.x, 2);
		level.Run("zoom");
		level.Run("slider 45");
		Assert.Equal(0.5f, level.sniper.zoomLevel, 3);
		Assert.Equal(10f, level.sniper.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void FireHitsBodyHeadCivilianAndDummy()
	{
		Level level = Begun();
		level.Run("fire");
		// One body shot takes 60 of the soldier's 100 health and spends one of the five rounds.
		Assert.Equal(40f, level.soldier.health);
		Assert.Equal("4", level.sniper.gunBullets.text);
		Assert.True(GameObject.Find("Gun1").GetComponent<AudioSource>().isPlaying);
		Assert.InRange(Vector3.Distance(Object.FindObjectOfType<BloodSplatScript>().transform.position, level.soldier.transform.position), 0f, 0.5f);
		// A drag of 1200 pixels turns 20 degrees right onto the head soldier, and the headshot
		// kills him, leaving one enemy, with the blood splat parented to him.
		level.Run("drag 1200 0");
		level.Run("wait 1");
		level.Run("fire");
		Assert.Equal(1, Constants.HeadShots);
		Assert.True(level.hud.headShot.activeSelf);
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		Assert.Same(level.headSoldier.transform, Object.FindObjectOfType<BloodSplatScript>().transform.parent);
		// From there, -2400 pixels land 20 degrees left of the start, on the civilian, and +3600
		// then land 40 degrees right, on the dummy.
		level.Run("drag -2400 0");
		level.Run("wait 1");
		level.Run("fire");
		Assert.True(Constants.IsKilledByPlayer);
		level.Run("drag 3600 0");
		level.Run("wait 1");
		level.Run("fire");
		Assert.Equal(1, level.dummy.headHits);
	}

	[Fact]
	public void EmptyMagazineReloadsAndRefills()
	{
		Level level = Begun();
		// Holding fire for 4.5 seconds spends all five rounds and starts the reload, with its
		// shell sound and animator flag.
		level.Run("hold 4.5");
		Assert.Equal("0", level.sniper.gunBullets.text);
		Assert.True(level.sniper.shellSound.isPlaying);
		Assert.True(level.sniper._SniperAnimator.GetBool("Reload"));
		level.Run("wait 2");
		Assert.Equal("5/5", level.sniper.gunBullets.text + level.sniper.gunCapacity.text);
		Assert.Equal(0, Constants.Bullet_Fired);
	}

	[Fact]
	public void ScopeZoomsInWithSwayAndOutAgain()
	{
		Level level = Begun();
		level.Run("zoom");
		level.Run("wait 2");
		Assert.True(level.sniper.isZoomed && level.hud.zoomScope.activeSelf && !level.hud.aim.activeSelf);
		// Zoomed in, the view narrows to 22 degrees and the camera parent sways away from
		// identity; zoomed out, it returns to 60.
		Assert.Equal(22f, level.sniper.camera.fieldOfView, 0);
		Assert.NotEqual(Quaternion.identity, level.sniper.CameraParent.transform.localRotation);
		level.Run("zoom");
		Assert.False(level.sniper.isZoomed);
		Assert.Equal(60f, level.sniper.camera.fieldOfView);
		Assert.True(level.hud.aim.activeSelf);
	}

	[Fact]
	public void LastSoldierDiesInTheKillShotCinematic()
	{
		Level level = Begun();
		// Two body shots kill the first soldier, which leaves the head soldier, 20 degrees right,
		// as the last enemy, and killing him starts the cinematic.
		level.Run("fire");
		level.Run("wait 1");
		level.Run("fire");
		level.Run("drag 1200 0");
		level.Run("wait 1");
		level.Run("fire");
		Assert.Equal(0, LMC.g_enemyUnitsRemaining);
		// The cinematic slows time to 0.005, hides the HUD and launches the kill-shot bullet from
		// the cast point.
		Assert.Equal(0.005f, Time.timeScale);
		Assert.True(level.sniper.killShotBullet.activeSelf);
		Assert.Equal(0f, Vector3.Distance(level.sniper.killShotBullet.transform.position, level.sniper.bulletCastPoint.position), 3);
		Assert.False(level.hud.hudItems.activeSelf);
		// Nine seconds later the bullet is within 1 of the Head, the head soldier plays his death
		// animation, the shell is hidden and time runs at full speed again.
		level.Run("wait 9");
		Assert.True(level.headSoldier.GetComponent<Animation>().IsPlaying(ANIMSTATES.Infantry.DEATH));
		Assert.InRange(Vector3.Distance(level.sniper.killShotBullet.transform.position, GameObject.Find("Head").transform.position), 0f, 1f);
		Assert.False(level.sniper.killshotShell.renderer.enabled);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SlowMotionDrainsTheBarThenRefillsIt()
	{
		Level level = Begun();
		level.Run("slomo");
		// Slow motion runs at a tenth of normal speed while the sniper animator keeps unscaled
		// time.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal(AnimatorUpdateMode.UnscaledTime, level.sniper._SniperAnimator.updateMode);
		level.Run("wait 5");
		// After five seconds the bar is at half, so it empties in about ten; the button then hides
		// and comes back after another 10.1 seconds.
		Assert.Equal(0.5f, level.hud.BreatherBar.localScale.x, 1);
		level.Run("wait 5.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(level.hud.sloMoButton.activeSelf);
		level.Run("wait 10.1");
		Assert.True(level.hud.sloMoButton.activeSelf);
	}

	[Fact]
	public void CivilianWarningAndTutorialHintsFollowTheAim()
	{
		Level level = Begun("HasBeenThroughGamePlayTutorial=1");
		level.Run("drag -1200 0");
		level.Run("wait 0.2");
		Assert.True(level.hud.civilianWarning.activeSelf);
		level.Run("drag 1200 0");
		level.Run("wait 0.2");
		Assert.False(level.hud.civilianWarning.activeSelf);

		level = new Level();
		string[] hints = { "DragHint", "ZoomButtonHint", "ZoomScopeHint", "EliminationHint" };
		System.Func<string> shown = () => string.Join(" ", hints.Where(h => GameObject.Find(h) != null));
		// Each step shows exactly one hint: the zoom button before begin, then drag, the scope,
		// elimination, and none once a shot is fired.
		Assert.Equal("ZoomButtonHint", shown());
		level.Run("begin");
		Assert.Equal("DragHint", shown());
		level.Run("zoom");
		Assert.Equal("ZoomScopeHint", shown());
		level.Run("zoom");
		Assert.Equal("EliminationHint", shown());
		level.Run("fire");
		Assert.Equal("", shown());
	}

	[Fact]
	public void RagdollIsPushedAtTheJointedPartOrElseAtItsFirstBody()
	{
		Level level = Begun();
		level.sniper.PerformRaycast(level.ragdoll);
		Assert.Equal(100f, GameObject.Find("Pelvis").GetComponent<Rigidbody>().velocity.z, 3);
		level.Run("drag -2400 0");
		level.sniper.PerformRaycast(level.ragdoll);
		Vector3 push = GameObject.Find("Spine").GetComponent<Rigidbody>().velocity;
		// After -2400 pixels, 40 degrees left, the push lands on the Spine as 100 times (sin -40°,
		// cos 40°), that is (-64.28, 76.6), while the Pelvis keeps its earlier push.
		Assert.Equal(-64.28f, push.x, 1);
		Assert.Equal(76.6f, push.z, 1);
		Assert.Equal(100f, GameObject.Find("Pelvis").GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void SpecialGunAnimatesFireStopAndReload()
	{
		// Gun 9 reads its stats from suffix 8, here a one-round magazine, so the second fire
		// becomes a reload.
		Level level = Begun("SelectedGun=9", "AirGunCapacity8=1");
		Animator gun = level.sniper.SGAnimation[0].GetComponent<Animator>();
		level.Run("fire");
		Assert.True(gun.GetBool("Fire") && gun.GetBool("Stop"));
		Assert.False(gun.GetBool("Reload"));
		level.Run("wait 1");
		level.Run("fire");
		Assert.True(gun.GetBool("Reload"));
	}

	[Fact]
	public void SmallPublicCallsDoWhatTheySay()
	{
		Level level = Begun("AirGunRate2=70");
		Assert.Equal(70, level.sniper.getAirgunRate(2));
		Assert.Equal(-1, level.sniper.getAirgunRate(5));
		level.sniper.setSound(2);
		Assert.Same(level.sniper.gunSounds[3], typeof(MouseLook).GetField("cg2Sound", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(level.sniper));
		level.Run("drag 600 0");
		// After resetRotations a 60-pixel drag gives exactly 1 degree, so the earlier 10 degrees
		// are gone.
		level.sniper.resetRotations();
		level.Run("drag 60 0");
		Assert.Equal(1f, level.sniper.transform.localEulerAngles.y, 2);
		level.sniper.disableFireControl();
		level.Run("fire");
		Assert.Equal("5", level.sniper.gunBullets.text);
		level.sniper.enableFireControl();
		level.Run("fire");
		Assert.Equal("4", level.sniper.gunBullets.text);
		level.sniper.Guns.SetActive(false);
		level.sniper.showGuns();
		Assert.True(level.sniper.Guns.activeSelf);
	}
}
