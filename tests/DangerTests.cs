// The powers, and the dangers (timed, set off by the player, continuous, cannons), each
// through a level scene the host builds. The player starts at the origin facing +z.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each danger test builds its own level with this helper, so the dangers below start from the
/// freshly loaded Forest scene. Get and Pos go through Scenes.Find, so a path that names no object
/// fails with a NullReferenceException rather than a null result.
/// </summary>
public abstract class DangerTest : GameTest {
	// A Forest level laid out with the lines given, started, the player held still.
	protected static void Level(params string[] layout) {
		// The scene is loaded first, so the layout lines add and set objects in that level before
		// it is started.
		Run("load Scene_Forest_01");
		Run(layout);
		// The short run lets the level's objects wake before ButtonStart starts it. "hold" keeps
		// the player standing at the origin, so dangers placed there act on him and dangers at x 5
		// stay clear of him.
		Run("run 0.02", "send Level ButtonStart", "hold");
	}

	protected static Animation Anim(string path) {
		return Get<Animation>(path);
	}

	protected static ObjectProperties Props(string path) {
		return Get<ObjectProperties>(path);
	}

	/// <summary>
	/// This is the world position. The catapult and shot tests compare it with exact values and
	/// with narrow ranges.
	/// </summary>
	protected static Vector3 Pos(string path) {
		return Scenes.Find(path).transform.position;
	}
}

/// <summary>
/// Each power is started by its key or by an equipped button. The tests check its effect through
/// CharController's static fields, and check that the effect is undone once the power's time has
/// run out.
/// </summary>
public class PowerTests : DangerTest {
	[Fact]
	public void EquippedButtonsStartTheirPowersAndTheTimerAnimationRemovesThem() {
		// The three slots are set as prefs before the load so the level can read them. The fire at
		// z 2 deals 20 damage for 10 seconds across the player's path, and this test does not hold
		// the player still.
		Run("pref PowerSlot1 shield", "pref PowerSlot2 health", "pref PowerSlot3 shockwave", "load Scene_Forest_01",
			"add danger_fire ObjectProperties DangerFire AudioSource BoxCollider at 0 0 2", "add danger_fire/InnerCore", "add danger_fire/OuterCore",
			"set danger_fire damage 20", "set danger_fire onTime 10",
			"send Level ButtonStart", "run 0.1", "click UI_ButtonPower1", "click UI_ButtonPower2", "click UI_ButtonPower3");
		// The first button is expected to call the method named ButtonPower1, whichever power is
		// equipped in that slot.
		Assert.Equal("ButtonPower1", Get<UIButton>("UI_ButtonPower1").methodToInvoke);
		Assert.Equal(0f, CharController.dmgModifier);
		Assert.True(Anim("powerup_shield").IsPlaying("enable_shield"));
		for (int i = 1; i <= 3; i++) {
			Assert.True(Get<PackedSprite>("ButtonPowerTimer" + i).IsAnimating());
			// Each slot used is set back to "none", so the power is spent and is not equipped
			// again next time.
			Assert.Equal("none", PlayerPrefs.GetString("PowerSlot" + i));
		}
		// Half a second after the clicks, the health and shockwave buttons are gone, but the
		// shield's button stays while its timer runs.
		Run("run 0.5");
		Assert.Null(Scenes.Find("UI_ButtonPower2"));
		Assert.Null(Scenes.Find("UI_ButtonPower3"));
		Assert.NotNull(Scenes.Find("UI_ButtonPower1"));
		// The player has now walked past the fire at z 2. The shield's dmgModifier of 0 made its
		// 20 damage nothing, so health is still 100.
		Run("run 2");
		Assert.True(Pos("Player").z > 3);
		Assert.Equal(100f, CharController.health);
		// This is 5.1 seconds after the clicks (0.5 + 2 + 2.6). The shield has ended: dmgModifier
		// is back to 1 and disable_shield plays.
		Run("run 2.6");
		Assert.Null(Scenes.Find("UI_ButtonPower1"));
		Assert.Equal(1f, CharController.dmgModifier);
		Assert.True(Anim("powerup_shield").IsPlaying("disable_shield"));
		// After another 1.1 seconds, when the disable animation has had time to play, the shield
		// object is inactive.
		Run("run 1.1");
		Assert.False(Scenes.Find("powerup_shield").active);
		// Key 3 starts the shield again from the keyboard, even though its slot pref now reads
		// "none".
		Run("key 3");
		Assert.Equal(0f, CharController.dmgModifier);
		Assert.True(Scenes.Find("powerup_shield").active);
	}

	[Fact]
	public void SpeedKeyRunsFasterUntilItsTimeEnds() {
		// Without Level the player is not held and keeps walking. No power slot is set, so the
		// first power button is not there. Key 2 is speed.
		Run("load Scene_Forest_01", "send Level ButtonStart", "key 2", "run 1");
		Assert.Null(Scenes.Find("UI_ButtonPower1"));
		Assert.Equal(0.3f, CharController.speedModifier);
		Assert.True(Pos("Player").z > 2.5f);
		// At 6.1 seconds after the key, speedModifier and timerSpeed are back to 0.
		Run("run 5.1");
		Assert.Equal(0f, CharController.speedModifier);
		Assert.Equal(0f, CharController.timerSpeed);
	}

	[Fact]
	public void SlowmoKeyHalvesTheDangersTimeUntilItsTimeEnds() {
		// The fire at x 5 burns for onTime 1. Under slowmo the dangers run at half speed, so 1.5
		// seconds count as 0.75 and the fire is still burning.
		Level("add danger_fire ObjectProperties DangerFire AudioSource BoxCollider at 5 0 0", "add danger_fire/InnerCore", "add danger_fire/OuterCore",
			"set danger_fire onTime 1");
		Run("key 5", "run 1.5");
		Assert.Equal(0.5f, CharController.enemySpeedModifier);
		Assert.True(Props("danger_fire").dealingDamage);
		// At 10.1 seconds slowmo has ended: enemySpeedModifier is 1 again and timerSlowmo is 0.
		Run("run 8.6");
		Assert.Equal(1f, CharController.enemySpeedModifier);
		Assert.Equal(0f, CharController.timerSlowmo);
	}

	[Fact]
	public void AirwalkKeyKeepsThePlayerUpOnAnOpenTrapDoorUntilItsTimeEnds() {
		// The trap door is at the origin, under the held player. Without a power,
		// TrapDoorOpensUnderThePlayerWhoFalls sees him falling after 0.8 seconds, but with airwalk
		// he still walks at 1.5 seconds.
		Level("add danger_trapdoor ObjectProperties DangerTrapDoor Animation AudioSource BoxCollider");
		Run("key 4", "run 1.5");
		Assert.Equal("walk", CharController.moveType);
		Assert.True(Anim("powerup_airwalk").IsPlaying("wings_loop"));
		// At 10.1 seconds airwalk has ended and the open trap door drops him.
		Run("run 8.6");
		Assert.Equal(0f, CharController.timerAirwalk);
		Assert.Equal("fall", CharController.moveType);
	}

	[Fact]
	public void MiniKeyShrinksThePlayerUntilItsTimeEnds() {
		Level();
		// The range allows the scale to be still settling at about one half after 1 second. The
		// run speed is halved too.
		Run("key 6", "run 1");
		Assert.InRange(Scenes.Find("Player").transform.localScale.x, 0.49f, 0.53f);
		Assert.Equal(0.5f, CharController.miniSpeedModifier);
		Run("run 10");
		Assert.Equal(1f, Scenes.Find("Player").transform.localScale.x);
		Assert.Equal(0f, CharController.miniSpeedModifier);
	}

	[Fact]
	public void HealthKeyGivesHealthBackUpToTheMaximum() {
		Level();
		// Health is set directly. Each press of key 1 adds 50 up to 100: 10 gives 60, which the
		// bar shows as 0.6, and 60 gives 110, cut to 100.
		CharController.health = 10;
		Run("key 1");
		Assert.Equal(60f, CharController.health);
		Assert.Equal(0.6f, Get<UIProgressBar>("UI_HealthBar").Value);
		Assert.True(Scenes.Find("UI_HealthBarFrame2").active);
		Assert.True(Anim("powerup_health").IsPlaying("health"));
		Run("key 1");
		Assert.Equal(100f, CharController.health);
	}

	[Fact]
	public void ShockwaveKeyDisablesTheDangersInRangeOnly() {
		// danger_near is about 4.24 units from the origin and danger_far 15. danger_high is 3
		// units straight up, nearer than danger_near, yet it must stay on, so the rule checked is
		// not a plain straight-line distance. Only dangers tagged "danger" are set up.
		Level("add danger_near ObjectProperties DangerChain Animation AudioSource at 3 0 3", "set danger_near tag danger",
			"add danger_far ObjectProperties DangerChain Animation AudioSource at 0 0 15", "set danger_far tag danger",
			"add danger_high ObjectProperties DangerChain Animation AudioSource at 0 3 0", "set danger_high tag danger",
			"set danger_near speed 1.95", "set danger_far speed 1.95");
		Run("key 7", "run 0.1");
		Assert.True(Props("danger_near").disabled);
		Assert.False(Props("danger_far").disabled);
		Assert.False(Props("danger_high").disabled);
		// A speed setting of 1.95 is expected to turn the chain clip at about 1, just as
		// ChainTurns expects 3.9 to give 2. The disabled danger's clip stands at 0.
		Assert.Equal(0f, Anim("danger_near")["chain"].speed);
		Assert.Equal(1f, Anim("danger_far")["chain"].speed, 3);
	}
}

/// <summary>
/// Timed dangers switch between on and off on their own times. Each one is placed at x 5, away from
/// the held player, so only timing drives them.
/// </summary>
public class TimedDangerTests : DangerTest {
	[Fact]
	public void FireBurnsForItsOnTimeThenGoesOut() {
		Level("add danger_fire ObjectProperties DangerFire AudioSource BoxCollider at 5 0 0", "add danger_fire/InnerCore", "add danger_fire/OuterCore",
			"set danger_fire onTime 1", "set danger_fire offTime 1");
		// Straight after the start, before any run, the fire's inner core is not yet shown.
		Assert.False(Scenes.Find("danger_fire/InnerCore").active);
		Run("run 0.1");
		Assert.True(Scenes.Find("danger_fire/OuterCore").active);
		Assert.True(Props("danger_fire").dealingDamage);
		Assert.True(Get<BoxCollider>("danger_fire").enabled);
		// At 1.1 seconds, onTime 1 is over: the cores, the damage and the collider are all off
		// together.
		Run("run 1");
		Assert.False(Scenes.Find("danger_fire/InnerCore").active);
		Assert.False(Props("danger_fire").dealingDamage);
		Assert.False(Get<BoxCollider>("danger_fire").enabled);
	}

	[Fact]
	public void FloorSpikesComeUpThenGoDown() {
		Level("add danger_spikes ObjectProperties DangerFloorSpikes Animation AudioSource BoxCollider at 5 0 0",
			"set danger_spikes onTime 1", "set danger_spikes offTime 1");
		// The collider is expected to follow dealingDamage: on while the spikes are up and off
		// once they go down after onTime 1.
		Run("run 0.1");
		Assert.True(Anim("danger_spikes").IsPlaying("floorspikes_up"));
		Assert.True(Props("danger_spikes").dealingDamage);
		Assert.True(Get<BoxCollider>("danger_spikes").enabled);
		Run("run 1");
		Assert.True(Anim("danger_spikes").IsPlaying("floorspikes_down"));
		Assert.False(Props("danger_spikes").dealingDamage);
		Assert.False(Get<BoxCollider>("danger_spikes").enabled);
	}

	[Fact]
	public void HammerStrikesBlocksThePathThenRises() {
		// The hit sound sits on a deep child of the hammer, so the AudioSource is added and
		// checked at that path.
		const string head = "danger_hammer/danger_Hammare_root/danger_Hammare_rotate/danger_Hammare_hit";
		Level("add danger_hammer ObjectProperties DangerHammer Animation at 5 0 0", "add " + head + " AudioSource", "set " + head + " clip hit",
			"set danger_hammer onTime 2", "set danger_hammer offTime 1");
		// At 0.5 seconds the hammer is swinging down and already dealing damage. Its hit sound is
		// expected later: not yet at 0.5 seconds, playing at 0.9.
		Run("run 0.5");
		Assert.True(Anim("danger_hammer").IsPlaying("hammer_down"));
		Assert.True(Props("danger_hammer").dealingDamage);
		Assert.False(Get<AudioSource>(head).isPlaying);
		Run("run 0.4");
		Assert.True(Get<AudioSource>(head).isPlaying);
		// At 1.2 seconds the hammer lies on the path: it blocks but no longer hurts. At 2.2
		// seconds, past onTime 2, it rises and the path is open.
		Run("run 0.3");
		Assert.False(Props("danger_hammer").passable);
		Assert.False(Props("danger_hammer").dealingDamage);
		Run("run 1");
		Assert.True(Anim("danger_hammer").IsPlaying("hammer_up"));
		Assert.True(Props("danger_hammer").passable);
	}

	[Fact]
	public void RamThrustsOutBlocksThePathThenDrawsBack() {
		// clipOut and clipIn name the clips the ram's AudioSource switches between as it moves out
		// and in.
		Level("add danger_ram ObjectProperties DangerRam Animation AudioSource at 5 0 0", "set danger_ram onTime 2", "set danger_ram offTime 1",
			"set danger_ram clipOut out", "set danger_ram clipIn in");
		Run("run 0.1");
		Assert.True(Anim("danger_ram").IsPlaying("ram_out"));
		Assert.Equal("out", Get<AudioSource>("danger_ram").clip.name);
		Assert.True(Props("danger_ram").dealingDamage);
		Assert.False(Props("danger_ram").passable);
		// At 1.2 seconds the ram is out and blocking without hurting. At 2.2 seconds it draws in.
		// At 3.2 seconds it thrusts again: onTime 2 plus offTime 1 makes a 3 second cycle.
		Run("run 1.1");
		Assert.False(Props("danger_ram").dealingDamage);
		Assert.False(Props("danger_ram").passable);
		Run("run 1");
		Assert.True(Anim("danger_ram").IsPlaying("ram_in"));
		Assert.Equal("in", Get<AudioSource>("danger_ram").clip.name);
		Assert.True(Props("danger_ram").passable);
		Run("run 1");
		Assert.True(Anim("danger_ram").IsPlaying("ram_out"));
	}

	[Fact]
	public void TentacleGoesDownThenComesUpAndBlocks() {
		// The tentacle starts with its offTime, going down and passable. tentacleType a picks the
		// clips named tentacle_a_down and tentacle_a_up.
		Level("add danger_tentacle ObjectProperties DangerTentacle Animation AudioSource at 5 0 0", "set danger_tentacle tentacleType a",
			"set danger_tentacle offTime 1", "set danger_tentacle onTime 3");
		Run("run 0.1");
		Assert.True(Anim("danger_tentacle").IsPlaying("tentacle_a_down"));
		Assert.True(Props("danger_tentacle").passable);
		Assert.False(Props("danger_tentacle").dealingDamage);
		Run("run 1");
		Assert.True(Anim("danger_tentacle").IsPlaying("tentacle_a_up"));
		Assert.True(Props("danger_tentacle").dealingDamage);
		// At 2.2 seconds the tentacle is up and blocking, but no longer hurts.
		Run("run 1.1");
		Assert.False(Props("danger_tentacle").passable);
		Assert.False(Props("danger_tentacle").dealingDamage);
	}

	[Fact]
	public void SpearsThrustOutThenDrawIn() {
		// The spears thrust out at once and block. After inTime 1 they draw in and open the path.
		Level("add danger_spears ObjectProperties DangerSpears Animation AudioSource at 5 0 0", "set danger_spears inTime 1");
		Run("run 0.1");
		Assert.True(Anim("danger_spears").IsPlaying("spears_out"));
		Assert.True(Props("danger_spears").dealingDamage);
		Assert.False(Props("danger_spears").passable);
		Run("run 1");
		Assert.True(Anim("danger_spears").IsPlaying("spears_in"));
		Assert.False(Props("danger_spears").dealingDamage);
		Assert.True(Props("danger_spears").passable);
	}

	[Fact]
	public void FishJumpsAgainAfterItsInTime() {
		// The fish jumps at once, rests for inTime 1, and jumps again at 2.1 seconds.
		Level("add danger_fish ObjectProperties DangerFish Animation AudioSource at 5 0 0", "set danger_fish inTime 1");
		Run("run 0.1");
		Assert.True(Anim("danger_fish").IsPlaying("fish"));
		Run("run 1");
		Assert.False(Anim("danger_fish").isPlaying);
		Run("run 1");
		Assert.True(Anim("danger_fish").IsPlaying("fish"));
	}

	[Fact]
	public void SawbladeInoutGoesInThenComesOutSpinning() {
		// The blade starts in and harmless for offTime 1. It comes out hurting at 1.1 seconds and
		// spins at 2.2.
		Level("add danger_saw ObjectProperties DangerSawbladeInout Animation AudioSource at 5 0 0",
			"set danger_saw offTime 1", "set danger_saw onTime 2");
		Run("run 0.1");
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_in"));
		Assert.False(Props("danger_saw").dealingDamage);
		Run("run 1");
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_out"));
		Assert.True(Props("danger_saw").dealingDamage);
		Run("run 1.1");
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_spin"));
	}

	[Fact]
	public void SawbladeMovingInoutComesOutMovesToItsEndAndGoesIn() {
		// Placed at z 0, the blade moves 2 units along z at zSpeed 2. The collider on the named
		// child is expected to be on only while the blade is out.
		Level("add danger_saw ObjectProperties DangerSawbladeMovingInout Animation AudioSource at 5 0 0",
			"add danger_saw/sawblade_root/sawblade_ctrl1 BoxCollider", "set danger_saw zSpeed 2", "set danger_saw zDistance 2", "set danger_saw stayTime 5");
		Run("run 0.5");
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_out"));
		Assert.True(Get<BoxCollider>("danger_saw/sawblade_root/sawblade_ctrl1").enabled);
		Assert.InRange(Pos("danger_saw").z, 0.01f, 1.9f);
		// At 2 seconds the blade stands exactly at z 2, its end. It has gone in, with its collider
		// off and its sound turned down to 0.2.
		Run("run 1.5");
		Assert.Equal(2f, Pos("danger_saw").z);
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_in"));
		Assert.False(Get<BoxCollider>("danger_saw/sawblade_root/sawblade_ctrl1").enabled);
		Assert.Equal(0.2f, Get<AudioSource>("danger_saw").volume);
		// At 7.1 seconds, after stayTime 5, the blade comes out again at full volume.
		Run("run 5.1");
		Assert.True(Anim("danger_saw").IsPlaying("sawblade_out"));
		Assert.Equal(1f, Get<AudioSource>("danger_saw").volume);
	}
}

/// <summary>
/// These dangers react to the player: each is placed at the origin under the held player.
/// </summary>
public class TriggeredDangerTests : DangerTest {
	[Fact]
	public void IcicleShakesOverThePlayerThenFallsAndGrowsBack() {
		// The icicle shakes for shakeTime 0.5 without hurting, then falls and hurts, then grows
		// back a second later. With fallHeight 2 the expected fall clip is icicle_fall2.
		Level("add danger_icicle ObjectProperties DangerIcicle Animation AudioSource BoxCollider", "set danger_icicle shakeTime 0.5", "set danger_icicle fallHeight 2");
		Run("run 0.1");
		Assert.True(Anim("danger_icicle").IsPlaying("icicle_loop"));
		Assert.False(Props("danger_icicle").dealingDamage);
		Run("run 0.5");
		Assert.True(Anim("danger_icicle").IsPlaying("icicle_fall2"));
		Assert.True(Props("danger_icicle").dealingDamage);
		Run("run 1");
		Assert.True(Anim("danger_icicle").IsPlaying("icicle_growback"));
	}

	[Fact]
	public void StalactiteShakesOverThePlayerThenFallsAndGrowsBack() {
		// The stalactite follows the same timing as the icicle, with its own clips and no fall
		// height.
		Level("add danger_stalactite ObjectProperties DangerStalactite Animation AudioSource BoxCollider", "set danger_stalactite shakeTime 0.5");
		Run("run 0.1");
		Assert.True(Anim("danger_stalactite").IsPlaying("stalactite_shake"));
		Assert.False(Props("danger_stalactite").dealingDamage);
		Run("run 0.5");
		Assert.True(Anim("danger_stalactite").IsPlaying("stalactite_fall"));
		Assert.True(Props("danger_stalactite").dealingDamage);
		Run("run 1");
		Assert.True(Anim("danger_stalactite").IsPlaying("stalactite_growback"));
	}

	[Fact]
	public void TrapDoorOpensUnderThePlayerWhoFalls() {
		// The trap door opens within half a second, but the player only changes to falling by 0.8
		// seconds and then drops below y 0.
		Level("add danger_trapdoor ObjectProperties DangerTrapDoor Animation AudioSource BoxCollider");
		Run("run 0.5");
		Assert.True(Anim("danger_trapdoor").IsPlaying("trapdoor"));
		Assert.Equal("walk", CharController.moveType);
		Run("run 0.3");
		Assert.Equal("fall", CharController.moveType);
		Assert.True(Anim("Player").IsPlaying("fall"));
		Assert.True(Pos("Player").y < 0);
	}

	// A catapult of the type at the origin, under the player, and its path over a bump to 8 units ahead.
	private static void Catapult(string type, params string[] settings) {
		// The nine numbers give three nodes: the origin, a point 2 up and 4 ahead, and 8 ahead.
		// The catapult finds the path by the name "flight". Each test's settings are appended to
		// this layout.
		Level(new string[] { "add flight iTweenPath", "set flight pathName flight", "set flight nodes 0 0 0 0 2 4 0 0 8",
			"add danger_catapult ObjectProperties " + type + " Animation AudioSource BoxCollider", "set danger_catapult catPath flight" }.Concat(settings).ToArray());
	}

	private static void AssertShakesThenFliesAndLands(float shaking, float flying) {
		Run("run " + shaking);
		Assert.True(Anim("danger_catapult").IsPlaying("springboard_loop"));
		Assert.Equal("walk", CharController.moveType);
		Run("run " + flying);
		Assert.True(Anim("danger_catapult").IsPlaying("springboard_activate"));
		Assert.Equal("flying", CharController.moveType);
		Assert.True(Anim("Player").IsPlaying("fly"));
		Assert.True(Pos("Player").y > 0);
		Run("run 0.5");
		Assert.Equal(new Vector3(0, 0, 8), Pos("Player"));
		Assert.Equal("land", CharController.moveType);
		Assert.True(Anim("Player").IsPlaying("land"));
	}

	[Fact]
	public void CatapultLaunchesThePlayerOnItAtItsTimeAlongItsPath() {
		// The far catapult at x 34 has the shorter onTime 0.1. The player must still be walking at
		// 0.2 seconds, which shows that only the catapult under him launches him.
		Catapult("DangerCatapultPlayer", "set danger_catapult onTime 0.2",
			"add far_catapult ObjectProperties DangerCatapultPlayer Animation AudioSource BoxCollider at 34 0 0", "set far_catapult onTime 0.1");
		// With onTime 0.2, the catapult is still shaking at 0.2 seconds and he is flying by 0.5.
		AssertShakesThenFliesAndLands(0.2f, 0.3f);
	}

	[Fact]
	public void ActivatedCatapultLaunchesThePlayerASecondAfterHeStepsOn() {
		// The activated catapult has a 3 by 3 by 3 collider. It is still shaking at 0.5 seconds
		// and has launched by 1.1, which bears out the one second after stepping on.
		Catapult("DangerCatapultActivated", "set danger_catapult clipLaunch launch", "set danger_catapult size 3 3 3");
		AssertShakesThenFliesAndLands(0.5f, 0.6f);
		Assert.Equal("launch", Get<AudioSource>("danger_catapult").clip.name);
		// Launched once, though he flew over it for a few steps.
		Assert.InRange(Anim("danger_catapult")["springboard_activate"].normalizedTime, 0.5f, 0.6f);
	}
}

/// <summary>
/// Continuous dangers run all the time. Each test checks that its clip slows under slowmo and stops
/// once the danger is disabled.
/// </summary>
public class ContinuousDangerTests : DangerTest {
	// The clip of the danger's animation runs at the speed given, at half of it under slowmo, and stops once disabled.
	private static void AssertSlowedAndStopped(string danger, string animated, string clip, float speed) {
		// The speeds are compared to three decimal places. Key 5 is slowmo, and one short run is
		// enough for each change to be seen.
		Run("run 0.1");
		Assert.Equal(speed, Anim(animated)[clip].speed, 3);
		Run("key 5", "run 0.02");
		Assert.Equal(speed / 2, Anim(animated)[clip].speed, 3);
		Run("set " + danger + " disabled true", "run 0.02");
		Assert.Equal(0f, Anim(animated)[clip].speed);
	}

	[Fact]
	public void ChainTurns() {
		// A speed setting of 3.9 is expected to give a clip speed of 2. Once disabled, the chain's
		// sound is silenced too.
		Level("add danger_chain ObjectProperties DangerChain Animation AudioSource at 5 0 0", "set danger_chain speed 3.9");
		AssertSlowedAndStopped("danger_chain", "danger_chain", "chain", 2);
		Assert.Equal(0f, Get<AudioSource>("danger_chain").volume);
	}

	[Fact]
	public void DemolitionBallSwingsBothWays() {
		Level("add danger_demolition ObjectProperties DangerDemolition Animation AudioSource at 5 0 0");
		Run("run 0.1");
		Assert.True(Anim("danger_demolition").IsPlaying("demolition1"));
		// Slowmo is pressed after the swing back has started. The next swing, demolition1, then
		// runs at 0.5.
		Run("run 1", "key 5");
		Assert.True(Anim("danger_demolition").IsPlaying("demolition2"));
		Run("run 1");
		Assert.True(Anim("danger_demolition").IsPlaying("demolition1"));
		Assert.Equal(0.5f, Anim("danger_demolition")["demolition1"].speed);
		// Disabled, the ball stays on demolition1 at speed 0. Enabled again, it goes on to swing
		// the other way.
		Run("set danger_demolition disabled true", "run 1.1");
		Assert.True(Anim("danger_demolition").IsPlaying("demolition1"));
		Assert.Equal(0f, Anim("danger_demolition")["demolition1"].speed);
		Run("set danger_demolition disabled false", "run 2.1");
		Assert.True(Anim("danger_demolition").IsPlaying("demolition2"));
	}

	[Fact]
	public void RockRollsStageAfterStage() {
		// The rock's first clip is already playing before any run. In the expected clip names, the
		// second number matches stoneLength 3, and stage 2 plays clip_2 on the named child.
		Level("add danger_rock ObjectProperties DangerRock Animation at 5 0 0", "add danger_rock/danger_Sten_root/danger_Sten_ctrl AudioSource",
			"set danger_rock stoneLength 3", "set danger_rock stoneClip 3");
		Assert.True(Anim("danger_rock").IsPlaying("rock_1"));
		Run("run 1.1");
		Assert.True(Anim("danger_rock").IsPlaying("rock_2_3"));
		Assert.Equal("clip_2", Get<AudioSource>("danger_Sten_ctrl").clip.name);
		AssertSlowedAndStopped("danger_rock", "danger_rock", "rock_2_3", 1);
	}

	[Fact]
	public void RollRollsStageAfterStage() {
		// The roll starts at stage 2 and goes to stage 3, with clip_3. The second number in its
		// clip names matches rollLength 2.
		Level("add danger_roll ObjectProperties DangerRoll Animation at 5 0 0",
			"add danger_roll/danger_Rulle_root/danger_Rulle_ctrl/danger_Rulle_Collider AudioSource", "set danger_roll rollLength 2", "set danger_roll rollClip 3");
		Assert.True(Anim("danger_roll").IsPlaying("roll_2_2"));
		Run("run 1.1");
		Assert.True(Anim("danger_roll").IsPlaying("roll_3_2"));
		Assert.Equal("clip_3", Get<AudioSource>("danger_Rulle_Collider").clip.name);
		AssertSlowedAndStopped("danger_roll", "danger_roll", "roll_3_2", 1);
	}

	[Fact]
	public void SawbladeAround1Turns() {
		// A speed setting of 2 is expected to turn the clip at 2 as well.
		Level("add danger_saw ObjectProperties DangerSawbladeAround1 Animation AudioSource at 5 0 0", "set danger_saw speed 2");
		AssertSlowedAndStopped("danger_saw", "danger_saw", "sawblade_around1", 2);
	}

	[Fact]
	public void SawbladeAround2Turns() {
		Level("add danger_saw ObjectProperties DangerSawbladeAround2 Animation AudioSource at 5 0 0", "set danger_saw speed 2");
		AssertSlowedAndStopped("danger_saw", "danger_saw", "sawblade_around2", 2);
	}

	[Fact]
	public void SawbladePlatformTurnsItsBlade() {
		// On the platform the Animation is on a child, so the helper is given separate paths for
		// the danger and for the animated object.
		Level("add danger_sawblade_platform ObjectProperties DangerSawbladePlatform AudioSource at 5 0 0",
			"add danger_sawblade_platform/danger_sawblade_around1 Animation", "set danger_sawblade_platform speed 2");
		AssertSlowedAndStopped("danger_sawblade_platform", "danger_sawblade_around1", "sawblade_around1", 2);
	}

	[Fact]
	public void MovingSawbladeGoesToItsEndWaitsAndComesBack() {
		// Starting at x 5 and moving at xSpeed 2, the blade reaches its end at x 7 by 1.7 seconds.
		// After stayTime 0.5 it is on its way back at 2.3 seconds.
		Level("add danger_saw ObjectProperties DangerSawbladeMoving Animation AudioSource at 5 0 0",
			"set danger_saw xSpeed 2", "set danger_saw xDistance 2", "set danger_saw stayTime 0.5");
		Run("run 0.5");
		Assert.InRange(Pos("danger_saw").x, 5.01f, 6.9f);
		Assert.Equal(1f, Get<AudioSource>("danger_saw").volume);
		Run("run 1.2");
		Assert.Equal(7f, Pos("danger_saw").x);
		Run("run 0.6");
		Assert.InRange(Pos("danger_saw").x, 5.01f, 6.99f);
		AssertSlowedAndStopped("danger_saw", "danger_saw", "sawblade_spin", 1);
		Assert.Equal(0f, Get<AudioSource>("danger_saw").volume);
		// Once disabled, the blade is silent and does not move: a further second leaves x
		// unchanged.
		float x = Pos("danger_saw").x;
		Run("run 1");
		Assert.Equal(x, Pos("danger_saw").x);
	}

	[Fact]
	public void LavaFloorBurnsThePlayerStandingOnItMoreAndMore() {
		// Standing on the floor, the player has lost 3 health at 1.6 seconds and 9 by 3.1 seconds,
		// so the damage grows over time.
		Level("add danger_lavafloor ObjectProperties DangerLavaFloor AudioSource BoxCollider");
		Run("run 1.6");
		Assert.Equal(97f, CharController.health);
		Run("run 1.5");
		Assert.Equal(91f, CharController.health);
	}

	[Fact]
	public void RisingLavaBurnsThePlayerInItEverySecond() {
		// Even with dealingDamage set false, the rising lava takes 10 health at once and another
		// 10 a second later. Its loop clip rises at speed 0.07.
		Level("add danger_lava ObjectProperties DangerLavaRising Animation BoxCollider", "set danger_lava damage 10", "set danger_lava dealingDamage false");
		Run("run 0.1");
		Assert.Equal(90f, CharController.health);
		Assert.True(Anim("danger_lava").IsPlaying("lava_loop"));
		Assert.Equal(0.07f, Anim("danger_lava")["lava_loop"].speed);
		Run("run 1");
		Assert.Equal(80f, CharController.health);
	}

	[Fact]
	public void RisingWaterDrownsThePlayer() {
		// The rising water kills the player within 0.1 seconds, with health at exactly 0. Its loop
		// clip runs at speed 0.06.
		Level("add danger_water ObjectProperties DangerWaterRising Animation BoxCollider", "set danger_water dealingDamage false");
		Run("run 0.1");
		Assert.Equal(0f, CharController.health);
		Assert.True(CharController.dead);
		Assert.True(Anim("danger_water").IsPlaying("water_loop"));
		Assert.Equal(0.06f, Anim("danger_water")["water_loop"].speed);
	}
}

public class CannonTests : DangerTest {
	/// <summary>
	/// Shots are clones of the danger_shot prefab, so they are found by their clone name among all
	/// of the engine's objects.
	/// </summary>
	private static System.Collections.Generic.List<GameObject> Shots() {
		return Engine.Objects().FindAll(o => o.name == "danger_shot(Clone)");
	}

	private static void Cannon(string type) {
		// The cannon at x 5 is turned 90 degrees. spreadShot names the registered prefab, and it
		// fires once every intervalTime of 1 second.
		Level("prefab danger_shot ObjectProperties DangerCannonShot BoxCollider", "add danger_cannon ObjectProperties " + type + " Animation AudioSource at 5 0 0 turn 90",
			"set danger_cannon spreadShot danger_shot", "set danger_cannon intervalTime 1");
		Run("run 0.1");
		Assert.True(Anim("danger_cannon").IsPlaying("canon_shoot"));
	}

	[Fact]
	public void SingleCannonShootsAShotAheadEachInterval() {
		Cannon("DangerCannonSingle");
		// The first shot faces the cannon's way and starts 0.6 to 0.8 units ahead of it on x. One
		// interval later there is a second shot.
		Assert.Single(Shots());
		Assert.Equal(90f, Shots()[0].transform.eulerAngles.y, 3);
		Assert.InRange(Shots()[0].transform.position.x, 5.6f, 5.8f);
		Run("run 1");
		Assert.Equal(2, Shots().Count);
	}

	[Fact]
	public void SpreadCannonShootsThreeShotsFanningOut() {
		Cannon("DangerCannonSpread");
		// The yaws are rounded to whole degrees and compared in order of creation: straight ahead,
		// then 25 degrees to each side. Three shots per interval make 6 after 1 second.
		Assert.Equal(new float[] { 90, 115, 65 }, Shots().ConvertAll(s => (float)System.Math.Round(s.transform.eulerAngles.y)));
		Run("run 1");
		Assert.Equal(6, Shots().Count);
	}

	[Fact]
	public void ShotFliesHitsThePlayerAndSparks() {
		// The shot at z 3 is turned 180 degrees and flies back toward the player at the origin.
		// Going from z 3 to 1.8 in 0.5 seconds is 2.4 units a second.
		Level("prefab spark AudioSource", "set spark clip boom", "add danger_shot ObjectProperties DangerCannonShot BoxCollider at 0 0 3 turn 180",
			"set danger_shot shotHit spark", "set danger_shot damage 10");
		Run("run 0.5");
		Assert.Equal(1.8f, Pos("danger_shot").z, 2);
		// By 1 second the shot has hit the player and is gone. It took its 10 damage, and a spark
		// clone plays its sound near z 1. The spark clone itself is gone 0.7 seconds later.
		Run("run 0.5");
		Assert.Null(Scenes.Find("danger_shot"));
		Assert.Equal(90f, CharController.health);
		Assert.True(Get<AudioSource>("spark(Clone)").isPlaying);
		Assert.InRange(Pos("spark(Clone)").z, 0.9f, 1.01f);
		Run("run 0.7");
		Assert.Null(Scenes.Find("spark(Clone)"));
	}
}
