// The moving platforms, the cameras and facing scripts, the world
// ambience, the equip screen, the messages and the skinned mesh combiner.
using System;
using UnityEngine;
using Xunit;

// Each platform moves or plays on its own.
public class MovingPlatformTests : GameTest {
	[Fact]
	public void MovingBlockGoesItsDistanceWaitsAndComesBack() {
		// The block starts at z 10 with speed 2 and distance 3: still under way after 1 s, at its
		// far end z 13 after 2.5 s and back at z 10 after 5 s.
		Run("load Scene_Forest_01", "add block MovingBlock at 20 0 10", "set block zSpeed 2", "set block zDistance 3", "send Level ButtonStart", "run 1");
		Transform block = Scenes.Find("block").transform;
		Assert.InRange(block.position.z, 10.5f, 12.99f);
		Run("run 1.5");
		Assert.Equal(new Vector3(20, 0, 13), block.position);
		Run("run 2.5");
		Assert.Equal(new Vector3(20, 0, 10), block.position);
	}

	[Fact]
	public void MovingFloorPlaysOutThenInWithItsSound() {
		// The Animation sits on the parent and MovingFloor on its child, whose clip name block
		// selects the animations block_out and block_in.
		Run("load Scene_Forest_01", "add floor Animation", "add floor/part MovingFloor AudioSource", "set floor/part clip block",
			"set floor/part delayStartTime 1", "set floor/part outTime 2", "set floor/part inTime 2", "send Level ButtonStart", "run 0.9");
		Animation anim = Get<Animation>("floor");
		Assert.False(anim.isPlaying);
		// With a 1 s start delay nothing plays at 0.9 s; by 1.1 s the out animation and the sound
		// have started, and after 2 s of out time the in animation plays.
		Run("run 0.2");
		Assert.True(anim.IsPlaying("block_out"));
		Assert.True(Get<AudioSource>("floor/part").isPlaying);
		Run("run 2");
		Assert.True(anim.IsPlaying("block_in"));
	}

	[Fact]
	public void RollingBeltRunsItsBeltThreeTimesFaster() {
		Run("load Scene_Forest_01", "add belt RollingBelt Animation", "run 0.02");
		Assert.Equal(3, Get<Animation>("belt")["belt"].speed);
	}
}

// Each camera follows the player, each billboard faces the camera, each frozen object keeps
// its rotation while the player turns.
public class CameraAndFacingTests : GameTest {
	[Fact]
	public void CameraFollowTrailsThePlayerAndLooksAtHim() {
		Run("load Scene_Forest_01", "send Level ButtonStart", "run 3");
		Transform camera = Scenes.Find("Main Camera").transform, player = Scenes.Find("Player").transform;
		Assert.InRange(player.position.z, 5, 10);
		// After 3 s he is between z 5 and 10, and the camera keeps the offset -11 on x, 9 up and
		// about 10 further on z.
		Assert.InRange(camera.position.z - player.position.z, 9, 11);
		Assert.Equal(-11, camera.position.x, 2);
		Assert.Equal(9, camera.position.y, 2);
		Assert.InRange(camera.eulerAngles.y, 120, 136);
		Assert.StartsWith("Main Camera: active True, position (-11.0, 9.0, 1", Run("show Main Camera"));
	}

	[Fact]
	public void CameraFollowTetrisSitsBesideTheHeldPlayer() {
		// Held at the start, the player never leaves the origin, so the camera's place (-15, 9, 4)
		// and its angles are the ones it keeps beside a still player.
		Run("load Scene_Forest_01", "add tetris Camera CameraFollowTetris", "send Level ButtonStart", "hold", "run 4");
		Transform camera = Scenes.Find("tetris").transform;
		Assert.Equal(new Vector3(0, 0, 0), Scenes.Find("Player").transform.position);
		Assert.Equal(-15, camera.position.x, 1);
		Assert.Equal(9, camera.position.y, 1);
		Assert.Equal(4, camera.position.z, 1);
		Assert.InRange(camera.eulerAngles.y, 100, 106);
		Assert.InRange(camera.eulerAngles.x, 28, 32);
	}

	// The main camera stays at (-11, 9, 11) until the level starts; the billboard is at the origin.
	[Theory]
	[InlineData("Billboard_demolition", 320.71, 270, 180)]
	[InlineData("Billboard_dmgText", 0, 135, 0)]
	[InlineData("Billboard_health", 5.71, 0, 0)]
	[InlineData("Billboard_slowmo", 320.71, 135, 0)]
	public void BillboardFacesTheCameraAtItsAngle(string type, float x, float y, float z) {
		Run("load Scene_Forest_01", "add sign " + type, "run 0.02");
		Vector3 angles = Scenes.Find("sign").transform.eulerAngles;
		Assert.Equal(x, angles.x, 1);
		Assert.Equal(y, angles.y, 1);
		Assert.Equal(z, angles.z, 1);
	}

	[Theory]
	[InlineData("FreezeRotation")]
	[InlineData("FreezeDangerColliderRotation")]
	[InlineData("PowerupShield")]
	[InlineData("PowerupShockwave")]
	public void FrozenObjectKeepsItsRotationWhileThePlayerTurns(string type) {
		// Two children of the player get turns of 30 and 60, and one frame runs before the player
		// is turned 90 degrees; after one more frame each still reads its own world yaw.
		Run("load Scene_Forest_01", "add Player/frozen " + type + " Animation turn 30", "add Player/frozen2 " + type + " Animation turn 60", "run 0.02");
		Scenes.Find("Player").transform.eulerAngles = new Vector3(0, 90, 0);
		Run("run 0.02");
		Assert.Equal(30, Scenes.Find("Player/frozen").transform.eulerAngles.y, 1);
		Assert.Equal(60, Scenes.Find("Player/frozen2").transform.eulerAngles.y, 1);
	}
}

// Each world's Level plays one of its ambient clips every N seconds of the level.
public class AmbienceTests : GameTest {
	[Theory]
	[InlineData("Forest", 12)]
	[InlineData("Ruins", 8)]
	[InlineData("Snow", 12)]
	[InlineData("Lava", 15)]
	public void WorldPlaysAnAmbientClipEveryInterval(string world, float seconds) {
		// Holding keeps the player still while the level time runs; Ruins traced: silent at 7.9 s,
		// playing at 8.1 s.
		Run("load Scene_" + world + "_01", "send Level ButtonStart", "hold", "run " + (seconds - 0.1f));
		AudioSource audio = Get<AudioSource>("Level");
		Assert.False(audio.isPlaying);
		Run("run 0.2");
		Assert.True(audio.isPlaying);
		Assert.Matches("^ambient_[12]$", audio.clip.name);
		// Stopping the clip shows the next one is a new play: with Ruins it is silent at 15.9 s
		// and plays again at 16.1 s, one interval after the first.
		audio.Stop();
		Run("run " + (seconds - 0.2f));
		Assert.False(audio.isPlaying);
		Run("run 0.2");
		Assert.True(audio.isPlaying);
	}
}

// The equip screen of the main menu, with its cost, refund and slot rules.
public class EquipTests : GameTest {
	private static string Text(string path) {
		return Get<SpriteText>(path).Text;
	}

	[Fact]
	public void DroppingAPowerOnASlotBuysIt() {
		Run("pref power 100", "load Scene_00_MainMenu", "run 0.02");
		// The button is moved away first, showing that the drop leaves it in place and puts a
		// clone into the slot instead.
		Scenes.Find("button_shield").transform.position = new Vector3(5, 0, 0);
		Run("drop button_shield PowerSlot1");
		// The shield costs 40: 100 acorns become 60, and the 40 is kept as the slot's value, which
		// is refunded when the power is replaced.
		Assert.Equal(60, PlayerPrefs.GetInt("power"));
		Assert.Equal("shield", PlayerPrefs.GetString("PowerSlot1"));
		Assert.Equal(40, PlayerPrefs.GetInt("PowerSlot1PowerValue"));
		Assert.Equal(PowersClass.shieldInfo, PlayerPrefs.GetString("powerslot1infotext"));
		GameObject copy = MainMenu.powerSlotContainer[0];
		Assert.Equal("button_shield(Clone)", copy.name);
		Assert.Same(Scenes.Find("PowerSlot1").transform, copy.transform.parent);
		Assert.Equal(new Vector3(0, 0, -0.5f), copy.transform.position);
		Assert.Equal(new Vector3(5, 0, 0), Scenes.Find("button_shield").transform.position);
		Assert.Equal("x 60", Text("CreditsLabel"));
		// With one slot owned the next slot is priced 300; it rises to 800 once a second slot is
		// bought.
		Assert.Equal("300", Text("SlotPriceLabel"));
		Assert.False(Scenes.Find("EquipBuy").active);
	}

	[Fact]
	public void ShortOfAcornsShowsTheEquipBuyPopupAndChangesNothing() {
		// 39 acorns are one short of the shield's 40, so the drop only opens the EquipBuy popup.
		Run("pref power 39", "load Scene_00_MainMenu", "drop button_shield PowerSlot1");
		Assert.True(Scenes.Find("EquipBuy").active);
		Assert.Equal(39, PlayerPrefs.GetInt("power"));
		Assert.Equal("none", PlayerPrefs.GetString("PowerSlot1"));
		Assert.Null(MainMenu.powerSlotContainer[0]);
		Assert.Equal("x 39", Text("CreditsLabel"));
	}

	[Fact]
	public void ASlotIsBoughtOnlyOnTheNextFramelessSpot() {
		// Slot 3 can't be bought while only one slot is owned, and a power dropped on the still
		// inactive PowerSlot3 is refused as well.
		Run("pref power 400", "load Scene_00_MainMenu", "drop button_slot PowerSlot3Container", "drop button_mini PowerSlot3");
		Assert.Equal(1, PlayerPrefs.GetInt("powerslots"));
		Assert.Equal("none", PlayerPrefs.GetString("PowerSlot3"));
		Assert.Equal(400, PlayerPrefs.GetInt("power"));
		Assert.False(Scenes.Find("PowerSlot3").active);
		// Slot 2 costs 300: 400 acorns become 100, PowerSlot2 turns on and its container is no
		// longer found, as GameObject.Find sees only active objects.
		Run("drop button_slot PowerSlot2Container");
		Assert.Equal(2, PlayerPrefs.GetInt("powerslots"));
		Assert.Equal(100, PlayerPrefs.GetInt("power"));
		Assert.True(Scenes.Find("PowerSlot2").active);
		Assert.Null(GameObject.Find("PowerSlot2Container"));
		Assert.Equal("x 100", Text("CreditsLabel"));
		Assert.Equal("800", Text("SlotPriceLabel"));
	}

	[Fact]
	public void ReplacingAPowerRefundsItsSavedValue() {
		Run("pref power 100", "pref PowerSlot1 shield", "pref PowerSlot1PowerValue 40", "load Scene_00_MainMenu", "run 0.02");
		GameObject shield = MainMenu.powerSlotContainer[0];
		Assert.Equal("button_shield(Clone)", shield.name);
		Run("drop button_shockwave PowerSlot1");
		// The saved 40 is refunded and the shockwave's 60 charged: 100 + 40 - 60 = 80.
		Assert.Equal(80, PlayerPrefs.GetInt("power"));
		Assert.Equal("shockwave", PlayerPrefs.GetString("PowerSlot1"));
		Assert.Equal(60, PlayerPrefs.GetInt("PowerSlot1PowerValue"));
		// Unity's == reports a destroyed object as null, which Assert.Null on the C# reference
		// would not.
		Assert.True(shield == null);
		Assert.Equal("button_shockwave(Clone)", MainMenu.powerSlotContainer[0].name);
	}
}

// A message is shown on its display and its drop shadow, then fades out.
public class MessageTests : GameTest {
	[Fact]
	public void DamageTextShowsWithItsShadowThenFades() {
		Run("load Scene_Forest_01", "send Level ButtonStart", "hold", "run 0.02");
		MessageManager.Instance().Message("PlayerDamage", "20");
		SpriteText text = Get<SpriteText>("DamageText"), shadow = Get<SpriteText>("DamageText-DropShadow");
		Assert.Equal("20", text.Text);
		Assert.Equal("20", shadow.Text);
		Assert.Equal(1, shadow.Color.a);
		Assert.NotEqual("20", Get<SpriteText>("InfoText").Text);
		// The text stays fully visible until about 0.9 s, is near half alpha at 1.5 s and is gone
		// by 2.1 s, with the shadow always matching.
		Run("run 0.9");
		Assert.Equal(1, text.Color.a);
		Run("run 0.6");
		Assert.Equal(0.5f, text.Color.a, 1);
		Assert.Equal(text.Color.a, shadow.Color.a);
		Run("run 0.6");
		Assert.Equal(0, text.Color.a);
		Assert.Equal(0, shadow.Color.a);
	}
}

// The skinned meshes are merged into one renderer on the combiner's object.
public class SkinnedMeshCombineTests : GameTest {
	// The part's mesh (set by name: blank) filled with vertices, each weighted to one of the part's bones.
	private static SkinnedMeshRenderer Part(string path, int vertices) {
		// A part's vertices are zero except the last, whose x equals the count, so each part's end
		// can be found in the merged mesh.
		SkinnedMeshRenderer smr = Get<SkinnedMeshRenderer>(path);
		smr.sharedMesh.vertices = new Vector3[vertices];
		smr.sharedMesh.vertices[vertices - 1] = new Vector3(vertices, 0, 0);
		smr.sharedMesh.normals = new Vector3[vertices];
		smr.sharedMesh.uv = new Vector2[vertices];
		smr.sharedMesh.triangles = new int[] { 0, 1, 2 };
		smr.sharedMesh.bindposes = new Matrix4x4[smr.bones.Length];
		smr.sharedMesh.boneWeights = new BoneWeight[vertices];
		// Vertex i is weighted to bone i modulo the bone count and to the bone after it: the
		// two-bone body gives 0, 1, 0 and 1, 0, 1.
		for (int i = 0; i < vertices; i++) smr.sharedMesh.boneWeights[i].boneIndex0 = i % smr.bones.Length;
		for (int i = 0; i < vertices; i++) smr.sharedMesh.boneWeights[i].boneIndex1 = (i + 1) % smr.bones.Length;
		return smr;
	}

	[Fact]
	public void CombinesTheSkinnedMeshesIntoOneRendererWithTheMaterial() {
		// The body uses hip and head and the hat uses arm; listing body before hat in SMRs makes
		// the merged bone order hip, head, arm.
		Run("add character SkinnedMeshCombine", "add character/hip", "add character/head", "add character/arm",
			"add character/body SkinnedMeshRenderer", "set character/body bones character/hip character/head", "set character/body sharedMesh body",
			"add character/hat SkinnedMeshRenderer", "set character/hat bones character/arm", "set character/hat sharedMesh hat",
			"set character SMRs character/body character/hat", "set character material skin");
		SkinnedMeshRenderer body = Part("character/body", 3), hat = Part("character/hat", 4);
		// The output values 2 and 3 match the bone total after the body and after the hat.
		Assert.Equal("BoneSplit = 2\nBoneSplit = 3\n", Run("run 0.02"));

		SkinnedMeshRenderer merged = Get<SkinnedMeshRenderer>("character");
		Mesh mesh = merged.sharedMesh;
		Assert.Equal("character", mesh.name);
		Assert.Equal(new string[] { "hip", "head", "arm" }, Array.ConvertAll(merged.bones, b => b.name));
		Assert.Equal(7, mesh.vertices.Length);
		Assert.Equal(new Vector3(3, 0, 0), mesh.vertices[2]);
		// The body's last vertex lands at index 2 and the hat's at 6, so the hat's four vertices
		// follow the body's three.
		Assert.Equal(new Vector3(4, 0, 0), mesh.vertices[6]);
		Assert.Equal(7, mesh.normals.Length);
		Assert.Equal(7, mesh.uv.Length);
		Assert.Equal(new int[] { 0, 1, 2, 3, 4, 5 }, mesh.triangles);
		Assert.Equal(3, mesh.bindposes.Length);
		// The hat's single bone, index 0 in its own list, becomes 2 after the body's two bones, so
		// all four hat vertices read 2.
		Assert.Equal(new int[] { 0, 1, 0, 2, 2, 2, 2 }, Array.ConvertAll(mesh.boneWeights, w => w.boneIndex0));
		Assert.Equal(new int[] { 1, 0, 1, 2, 2, 2, 2 }, Array.ConvertAll(mesh.boneWeights, w => w.boneIndex1));
		// Part leaves every weight at 0, yet each merged weight0 is 1.
		Assert.All(mesh.boneWeights, w => Assert.Equal(1, w.weight0));
		Assert.Equal("skin", merged.material.name);
		Assert.False(body.enabled || hat.enabled);
		Assert.True(merged.updateWhenOffscreen);
	}
}
