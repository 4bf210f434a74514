/*
 * Checks single rules that the jobs rest on, each test grouping related cases: damage and the
 * enemy count, text wrapping and event logging, commands sent before begin, reloading on an empty
 * magazine, promo skipping and each gun group's reload sound.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on, related cases grouped.
public class RuleTests
{
	[Fact]
	public void SetDamageKillsOnceAndOnlySoldiersLeaveTheCount()
	{
		Level level = new Level();
		Assert.Equal(2, LMC.g_enemyUnitsRemaining);
		// Each 60-damage call returns true only on the hit that kills: 100 to 40 gives false, 40
		// to dead gives true, and a hit on the corpse gives false without lowering the count
		// again.
		Assert.False(level.soldier.setDamage(60, new Vector3()));
		Assert.True(level.soldier.setDamage(60, new Vector3()));
		Assert.True(level.soldier.GetComponent<Animation>().IsPlaying(ANIMSTATES.Infantry.DEATH));
		Assert.False(level.soldier.setDamage(60, new Vector3()));
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		// Killing the civilian returns true but leaves the enemy count at 1.
		Assert.True(level.civilian.setDamage(100, new Vector3()));
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
	}

	[Fact]
	public void TextIsWrappedAtSpacesAndEventsAppendOnlyWhenTheyMatch()
	{
		// At width 8, "one two" (7 characters) fits on one line, "three" starts the next, and
		// "fourfivesix" stays whole though longer, having no space to break at.
		Assert.Equal("one two\nthree\nfourfivesix", Constants.ResolveTextSize("one two three fourfivesix", 8));
		string flow = "Welcome";
		Constants.AppendIfContainsAndLog(ref flow, ":Begin", "Welcome");
		// The ":Play" event is not appended, because the flow holds no "Store".
		Constants.AppendIfContainsAndLog(ref flow, ":Play", "Store");
		Assert.Equal("Welcome:Begin", flow);
	}

	[Fact]
	public void FireAndDragDoNothingBeforeBegin()
	{
		Level level = new Level();
		level.Run("fire");
		level.Run("drag 600 0");
		Assert.Equal("5", level.sniper.gunBullets.text);
		Assert.Equal(100f, level.soldier.health);
		Assert.Equal(0f, level.sniper.transform.localEulerAngles.y);
	}

	[Fact]
	public void TapWithAnEmptyMagazineReloadsInsteadOfFiring()
	{
		Level level = JobTests.Begun("AirGunCapacity0=1");
		level.Run("fire");
		level.Run("wait 1");
		level.Run("fire");
		Assert.Equal(1, Constants.Bullet_Fired);
		Assert.Equal(40f, level.soldier.health);
		level.Run("wait 2");
		Assert.Equal("1", level.sniper.gunBullets.text);
	}

	[Fact]
	public void PromoIsSkippedForAnUnlockedGun()
	{
		Level level = new Level("promo=7", "GunUnlocked7=1");
		Assert.False(level.sniper.promoPanel.activeSelf);
		Assert.True(level.sniper.GunsSection[0].activeSelf);
	}

	[Theory]
	[InlineData(5, "AutoReload", false, "SniperReload")]
	[InlineData(24, "SniperReload", false, "AutoReload")]
	[InlineData(4, "SniperReload", true, "AutoReload")]
	public void ReloadPlaysTheSoundOfTheGunsOwnGroup(int gun, string sound, bool delayed, string other)
	{
		// Each gun gets a one-round magazine, so the second fire triggers the reload; gun 4 starts
		// its sound only after the next second.
		Level level = JobTests.Begun("SelectedGun=" + gun, "AirGunCapacity" + (gun - 1) + "=1");
		level.Run("fire");
		level.Run("wait 1");
		level.Run("fire");
		Assert.Equal(!delayed, JobTests.Playing(sound));
		level.Run("wait 1");
		Assert.True(JobTests.Playing(sound));
		Assert.False(JobTests.Playing(other));
	}
}
