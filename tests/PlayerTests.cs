// The player in a level (running, obstacles, damage and health, pickups and areas, the level's
// end) and the rules they rest on: the score and badges, the fall damage, the health bar
// frames and the French texts. The layouts are the user's input (add); the player starts at the
// origin facing +z and reaches about 2.5 units a second.
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {
	/// <summary>
	/// Looked up on every access instead of kept, so a test that loads a scene a second time reads
	/// the player of the newly loaded scene.
	/// </summary>
	private static Transform Player { get { return Scenes.Find("Player").transform; } }

	/// <summary>
	/// A coordinate slightly below zero prints as -0.0; replacing it with 0.0 lets the expected
	/// strings carry no sign for it.
	/// </summary>
	private static string Position() {
		return Player.position.ToString().Replace("-0.0", "0.0");
	}

	private static string Text(string path) {
		return Get<SpriteText>(path).Text;
	}

	[Fact]
	public void RunsSpeedsUpStepByStepStopsWhileHeldTurnsAndIsBlocked() {
		Run("load Scene_Forest_02", "add path_down BoxCollider at 0 0 2", "add path_left BoxCollider at 2 0 1.5",
			"add path_up BoxCollider at 1.5 0 -1", "add path_right BoxCollider at -2.5 0 -0.5", "add path_block BoxCollider at -1.5 0 2",
			"send Level ButtonStart", "run 0.1");
		// The speed step climbs while he runs: 1 after 0.1 s, 3 after 0.3 s.
		Assert.Equal(1, CharController.speedStep);
		Run("run 0.2");
		Assert.Equal(3, CharController.speedStep);
		// Holding for 0.3 s is enough to stop him: a further second leaves the position unchanged
		// and the step back at 0.
		Run("hold", "run 0.3");
		string held = Position();
		Run("run 1");
		Assert.Equal(0, CharController.speedStep);
		Assert.Equal(held, Position());
		// Along +z, then +x (path_down), -z (path_left), -x (path_up), +z (path_right) to path_block.
		Run("release", "run 5");
		// path_block sits at z 2 on the line x -1.5, and he halts one unit short, at z 1, turned
		// back to face +z, so every angle reads 0.
		Assert.Equal("(-1.5, 0.0, 1.0)", Position());
		Assert.Equal("(0.0, 0.0, 0.0)", Player.eulerAngles.ToString());
		Assert.True(CharController.hardBlocked);
		// The camera has come to its place behind him: 11 back on x, 9 up, 11 on z.
		Assert.Equal("(-12.5, 9.0, 12.0)", Scenes.Find("Main Camera").transform.position.ToString());

		// A danger object set not passable stops him the same way, one unit short at z 1, and sets
		// blocked.
		Run("load Scene_Forest_02", "add danger_wall ObjectProperties BoxCollider at 0 0 2", "set danger_wall passable false",
			"send Level ButtonStart", "run 2");
		Assert.True(CharController.blocked);
		Assert.Equal("(0.0, 0.0, 1.0)", Position());
	}

	[Theory]
	[InlineData("add jump1_start BoxCollider at 0 0 2", "run 2", "walk", "(0.0, 1.0, 2.5)", 100)]
	[InlineData("add climb_start BoxCollider at 0 0 2;add climb_stop BoxCollider at 0 3 1.5", "run 4", "walk", "(0.0, 3.0, 2.3)", 100)]
	[InlineData("add climb_start BoxCollider at 0 0 2;add climb_jump BoxCollider at 0 2 1.5", "run 4", "climb", "(0.0, 2.0, -1.0)", 100)]
	[InlineData("add start_fall BoxCollider at 0 0 2;add stop_fall BoxCollider at 0 -8 1", "run 2.5", "walk", "(0.0, -7.0, 1.4)", 95)]
	[InlineData("add slope_start BoxCollider at 0 0 2;add slope_stop BoxCollider at 0 -2 4", "run 2", "walk", "(0.0, -1.0, 4.3)", 100)]
	[InlineData("add moving_block MovingBlock BoxCollider at 0 0 2;set moving_block zSpeed 2;set moving_block zDistance 2;set moving_block delayStartTime 1",
		"run 1;hold;run 2;release;run 0.5", "fall", "(0.0, -0.3, 4.9)", 100)]
	[InlineData("add moving_floor MovingFloor AudioSource Animation;add moving_floor/floor BoxCollider at 0 0 2", "run 1.5", "fall", "(0.0, -0.3, 3.0)", 100)]
	[InlineData("add rolling_belt RollingBelt Animation BoxCollider at 0 0 2;set rolling_belt size 1 1 3", "run 0.5;hold;run 2.5", "walk", "(0.0, 0.0, 4.0)", 100)]
	[InlineData("add ice_start BoxCollider at 0 0 1.2;add ice_stop BoxCollider at 0 0 4", "run 1.3;hold;run 1", "walk", "(0.0, 0.0, 3.4)", 100)]
	[InlineData("add path_dead BoxCollider at 0 0 2", "run 1", "diecatch", "(0.0, 0.0, 1.0)", 100)]
	[InlineData("add block_fall BoxCollider at 0 0 2", "run 1", "fall", "(0.0, -2.8, 1.0)", 100)]
	public void GetsOverObstacles(string layout, string moves, string moveType, string position, int health) {
		// Layout and moves are joined into one command string and split on ';', so a single row
		// can place several colliders and mix runs with hold and release.
		Run(("load Scene_Forest_02;" + layout + ";send Level ButtonStart;" + moves).Split(';'));
		Assert.Equal(moveType, CharController.moveType);
		Assert.Equal(position, Position());
		// Only the start_fall row loses health: the drop to y -7 is the one landing here hard
		// enough for the landing damage to pass 0, costing 5.
		Assert.Equal(health, CharController.health);
	}

	// Landing damage = round((fall speed * 20)^2 - 27), dealt only when above 0. The step that lands him
	// first adds 0.005 to his fall speed: he lands at 0.5 (73) and at 0.25 (25 - 27: none).
	[Theory]
	[InlineData(-0.495f, 73)]
	[InlineData(-0.245f, 0)]
	public void FallDamageGrowsWithTheSquareOfTheFallSpeed(float deltaY, int damage) {
		Run("load Scene_Forest_02", "send Level ButtonStart", "run 0.02");
		// The fall state and speed are set by hand before a floor is added one unit below, so the
		// landing speed comes from the row and not from the height fallen.
		CharController.moveType = "fall";
		CharController.deltaY = deltaY;
		Run("add stop_fall BoxCollider at 0 -1 0", "run 0.02");
		Assert.Equal("land", CharController.moveType);
		Assert.Equal(100 - damage, CharController.health);
		// A hit is counted only when damage is dealt: the 0.25 landing still switches moveType to
		// land but leaves playerHits at 0.
		Assert.Equal(damage > 0 ? 1 : 0, CharController.playerHits);
	}

	[Fact]
	public void DangersHurtUnlessShieldedAndNoHealthFailsTheLevel() {
		// Fire at z 2 deals 30 and the saw at z 4 deals 80; at 2.5 units a second he reaches the
		// fire within 0.8 s but not yet the saw.
		Run("load Scene_Forest_02", "add danger_fire ObjectProperties BoxCollider at 0 0 2", "set danger_fire damage 30",
			"add danger_saw ObjectProperties BoxCollider at 0 0 4", "set danger_saw damage 80", "send Level ButtonStart", "run 0.8");
		Assert.Equal(70, CharController.health);
		Assert.Equal(1, CharController.playerHits);
		Assert.Equal(0.7f, Get<UIProgressBar>("UI_HealthBar").Value, 3);
		Assert.Equal("30", Text("DamageText"));
		Assert.Equal("30", Text("DamageText-DropShadow"));
		// On the hit his hip skin is tinted to (1, 0.5, 0.5); 0.3 s later it is white again.
		Assert.Contains("Renderer: enabled=True, material=RGBA(1.000, 0.500, 0.500, 1.000)", Run("show Player/hip_skin_null"));
		Run("run 0.3");
		Assert.Equal(Color.white, Get<Renderer>("hip_skin_null").material.color);
		// Reaching the saw, 80 damage against 70 health leaves nothing, so he dies and the failed
		// panel names the scene's world and number.
		Run("run 1.5");
		Assert.True(CharController.dead);
		Assert.Equal("PanelLevelFailed", Get<UIPanelManager>("PanelManager").currentPanel);
		Assert.Equal("Forest 2 Failed!", Text("LevelFailedLabel1"));

		// Same fire, but with key 3 pressed after the start: the touch deals no damage, counts no
		// hit and the damage text shows 0.
		Run("load Scene_Forest_02", "add danger_fire ObjectProperties BoxCollider at 0 0 2", "set danger_fire damage 30",
			"send Level ButtonStart", "key 3", "run 1");
		Assert.Equal(100, CharController.health);
		Assert.Equal(0, CharController.playerHits);
		Assert.Equal("0", Text("DamageText"));
	}

	[Theory]
	[InlineData(70, "UI_HealthBarFrame3")]
	[InlineData(40, "UI_HealthBarFrame2")]
	[InlineData(39, "UI_HealthBarFrame1")]
	public void HealthBarFrameChangesAt30And60(int damage, string frame) {
		// Health left is 100 minus the damage: 30 shows frame 3, 60 still frame 2 and 61 frame 1.
		Run("load Scene_Forest_02", "add danger_fire ObjectProperties BoxCollider at 0 0 2", "set danger_fire damage " + damage,
			"send Level ButtonStart", "run 1");
		for (int i = 1; i <= 3; i++) Assert.Equal(frame == "UI_HealthBarFrame" + i, Scenes.Find("UI_HealthBarFrame" + i).active);
	}

	[Fact]
	public void PicksUpAcornsAndPowerupsFindsAreasShowsTutorialsAndFinishes() {
		// The items stand 1.5 units apart from z 2, and each extra 0.6 s at 2.5 units a second
		// covers 1.5 units, so every check below falls just after one more item.
		Run("load Scene_Forest_01", "add acorn_25 Acorn Animation AudioSource BoxCollider at 0 0 2", "set acorn_25 tag acorn",
			"set acorn_25 myTag acorn_forest1_a", "add ingame_powerup_speed Animation AudioSource BoxCollider at 0 0 3.5",
			"set ingame_powerup_speed tag powerup", "add path_hidden AudioSource BoxCollider at 0 0 5",
			"add path_dangr AudioSource BoxCollider at 0 0 6.5", "add Tutorial_1 BoxCollider at 0 0 8",
			"add FinishCollider BoxCollider at 0 0 9.5", "send Level ButtonStart", "run 1");
		Assert.Equal("25 extra Acorns found!", Text("InfoText"));
		Assert.Equal(25, CharController.acornStash);
		Assert.Equal("acorn_forest1_a", CharController.acornStashTag[0]);
		Run("run 0.6");
		Assert.Equal("Speed powerup found!", Text("InfoText"));
		Assert.Equal("speed", CharController.powerupString);
		Run("run 0.6");
		Assert.Equal("Hidden area!\n1 / 10", Text("InfoText"));
		Assert.True(CharController.foundHidden);
		// Picked-up items are deactivated: the acorn is gone by the hidden area and the powerup by
		// the danger area.
		Assert.False(Scenes.Find("acorn_25").active);
		Run("run 0.6");
		Assert.Equal("Survived dangerous area!\n 1 / 9", Text("InfoText"));
		Assert.False(Scenes.Find("ingame_powerup_speed").active);
		Assert.True(CharController.pathDanger);
		Run("run 0.6");
		// Tutorial_1 pauses the game with time scale 0, opens its help and saves that help 1 has
		// been seen.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.Find("UI_Help_1_Ingame").active);
		Assert.Equal("yes", PlayerPrefs.GetString("ingamehelp_1"));
		// Clicking OK closes the help and lets the clock run again; 3 s more brings him to
		// FinishCollider at z 9.5.
		Run("click UI_Help_1_Ingame/UI_Button1OK", "run 3");
		Assert.False(Scenes.Find("UI_Help_1_Ingame").active);
		Assert.True(CharController.finished);
		Assert.Equal("PanelLevelComplete", Get<UIPanelManager>("PanelManager").currentPanel);
	}

	[Fact]
	public void CompletingALevelScoresSavesTheBadgesTheStashAndTheAreasAndUnlocksTheNext() {
		// Every danger area but level 12's is marked found, so Ruins 2's is the last one missing.
		foreach (int level in LevelsClass.dangerList) if (level != 12) PlayerPrefs.SetString("DangerFound_" + level, "yes");
		// Every other level done, the other worlds' achievements won with their last level.
		for (int level = 1; level <= 40; level++) if (level != 12) PlayerPrefs.SetString((level - 1) / 10 + 1 + "_" + ((level - 1) % 10 + 1) + "_Done", "yes");
		foreach (string key in new[] { "achive1", "achive3", "achive4" }) PlayerPrefs.SetString(key, "yes");
		Run("pref dangerareas 8", "load Scene_Ruins_02", "add acorn_10 Acorn Animation AudioSource BoxCollider at 0 0 2",
			"set acorn_10 tag acorn", "set acorn_10 myTag acorn_ruins2_a", "add path_hidden AudioSource BoxCollider at 0 0 3",
			"add path_dangr AudioSource BoxCollider at 0 0 4", "add FinishCollider BoxCollider at 0 0 5",
			"send Level ButtonStart", "run 6");
		Assert.Equal("Ruins 2 Complete!", Text("LevelCompleteLabel"));
		Assert.Equal("Score: 14581", Text("LevelCompleteScoreLabel"));
		// The earned 1458 plus the 10 picked up make the 1468 saved as power.
		Assert.Equal("Acorns: 1458 + 10  ( 1468 )", Text("LevelCompleteAcornsLabel"));
		Assert.Equal(1468, PlayerPrefs.GetInt("power"));
		Assert.Equal(14, PlayerPrefs.GetInt("locked"));
		Assert.Equal("NEW!", Text("LabelNew0"));
		foreach (string key in new[] { "2_2_Done", "2_2_Time", "2_2_Heart", "2_2_Star", "acorn_ruins2_a", "HiddenFound_12", "DangerFound_12", "achive2", "achive5", "achive6", "achive7", "achive8", "achive12", "achive23" })
			Assert.Equal("yes", PlayerPrefs.GetString(key));
		Assert.Equal(1, PlayerPrefs.GetInt("hiddenareas"));
		Assert.Equal(9, PlayerPrefs.GetInt("dangerareas"));
		Assert.True(Scenes.Find("levelicon_star").active);
		Assert.False(Scenes.Find("LabelStory").active);
	}

	// Score = round(par * par / time * (health share + 0.1) * 10). Badges: time within the level's speedy
	// time, heart with no hit, star from 95% of par * 10. A world's 10th level goes on to its story.
	[Theory]
	[InlineData("Scene_Forest_10", 0, 0, "Score: 25667", "2.1s  ( 67s )", "0 Hits!", "25667  ( 665 )", true, "STORY", "ButtonStory")]
	[InlineData("Scene_Forest_01", 90, 20, "Score: 33", "22.2s  ( 19s )", "1 Hits", "33  ( 180 )", false, "", "ButtonNext")]
	public void ScoreAndBadgesFollowTheLevelsPar(string scene, int damage, int wait, string score, string time, string hits,
		string star, bool won, string next, string method) {
		// Forest 10 traced: the star label's 665 is 95% of 700, so par is 70, and no damage in 2.1
		// s gives round(70 * 70 / 2.1 * 1.1 * 10) = 25667. Forest 1 with 90 damage: par 19, share
		// 0.1, round(19 * 19 / 22.2 * 0.2 * 10) = 33.
		Run("load " + scene, "add danger_fire ObjectProperties BoxCollider at 0 0 2", "set danger_fire damage " + damage,
			"add FinishCollider BoxCollider at 0 0 3", "send Level ButtonStart", "hold");
		Time.timeScale = 10; // he waits held: the clock runs ten times faster meanwhile
		// A wait of 20 takes 2 real seconds at time scale 10 yet adds 20 s to the level's time.
		Run("run " + wait / 10f);
		Time.timeScale = 1;
		Run("release", "run 5");
		Assert.Equal(score, Text("LevelCompleteScoreLabel"));
		Assert.Equal(time, Text("LevelCompleteLabel12"));
		Assert.Equal(hits, Text("LevelCompleteLabel11"));
		Assert.Equal(star, Text("LevelCompleteLabel13"));
		foreach (string badge in new[] { "time", "heart", "star" }) Assert.Equal(won, Scenes.Find("levelicon_" + badge).active);
		Assert.Equal(next, Get<UIButton>("UI_ButtonNext").Text);
		Assert.Equal(method, Get<UIButton>("UI_ButtonNext").methodToInvoke);
		// The equip label shows only when the next button has no text, as after Forest 1; Forest
		// 10's story button hides it.
		Assert.Equal(next == "", Scenes.Find("LabelEquip").active);
	}

	// The power badge is on the 3rd and 7th levels of the worlds but lava, won by finding the level's powerup.
	[Theory]
	[InlineData("Scene_Forest_03", true, "Powerup!", "1_3_Power", "yes")]
	[InlineData("Scene_Ruins_07", false, "Powerup!", "2_7_Power", "")]
	[InlineData("Scene_Lava_07", true, "", "4_7_Power", "")]
	public void PowerBadgeIsWonByFindingTheLevelsPowerup(string scene, bool found, string text, string key, string badge) {
		Run("load " + scene, "add FinishCollider BoxCollider at 0 0 3");
		if (found) Run("add ingame_powerup_mini Animation AudioSource BoxCollider at 0 0 2");
		Run("send Level ButtonStart", "run 4");
		Assert.Equal(text, Text("LevelCompleteLabel14"));
		// The grey icon marks a level that offers the badge and shows even when the powerup was
		// missed, as on Ruins 7.
		Assert.Equal(text != "", Scenes.Find("levelicon_powerup_grey").active);
		Assert.Equal(badge, PlayerPrefs.GetString(key));
		// mini_found follows the badge: on Lava 7 the mini powerup is picked up, yet neither key
		// is saved.
		Assert.Equal(badge, PlayerPrefs.GetString("mini_found"));
		Assert.Equal(badge != "", Scenes.Find("levelicon_powerup").active);
	}

	[Fact]
	public void FrenchTextsOfTheLevelsEndAndMessages() {
		// The main menu is loaded first with the French pref, so the language is picked before the
		// level loads.
		Run("pref language french", "load Scene_00_MainMenu", "run 0.02", "load Scene_Ruins_10",
			"add acorn_25 Acorn Animation AudioSource BoxCollider at 0 0 2", "set acorn_25 myTag acorn_ruins10_a",
			"add FinishCollider BoxCollider at 0 0 3",
			"send Level ButtonStart", "run 1");
		Assert.Equal("25 glands supplémentaires trouvés !", Text("InfoText"));
		Run("run 4");
		Assert.Equal("Ruines 10 complétées !", Text("LevelCompleteLabel"));
		for (int i = 0; i < 4; i++) Assert.Equal("NEUF", Text("LabelNew" + i));
		Assert.Equal("0 Coups !", Text("LevelCompleteLabel11"));
		Assert.Equal("HISTOIRE", Get<UIButton>("UI_ButtonNext").Text);
		Assert.Equal("Glands: 1257 + 25  ( 1282 )", Text("LevelCompleteAcornsLabel"));
		Run("load Scene_Forest_01", "add path_dead BoxCollider at 0 0 2", "send Level ButtonStart", "run 1");
		Assert.Equal("Forêt 1 Manqué !", Text("LevelFailedLabel1"));
	}
}
