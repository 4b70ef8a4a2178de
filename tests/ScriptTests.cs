/*
 * Builds a one-object scene with Hold, adds the scripts under test, and checks what they do to
 * global settings, transforms, pools and timers across Engine frames. Any screen size, time scale,
 * platform or quality level a script reads is set before the Hold or Frame that runs it. Each test
 * then reads the results straight from the shared Application, QualitySettings and Time values or
 * from the held object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J12 to J18, each script on an object as a scene would hold it.</summary>
public class ScriptTests : GameTest {

	[Fact]
	public void FixFpsSetsTheFrameRateAndKeepsIt() {
		// Loading alone sets frame rate 90, vsync and antialiasing off, sleep timeout -1, and no
		// shadow cascades with distance 15.
		Hold(o => o.AddComponent<FixFps>());
		Assert.Equal(new[] { 90, 0, 0, -1, 0 }, new[] { Application.targetFrameRate, QualitySettings.vSyncCount, QualitySettings.antiAliasing, Screen.sleepTimeout, QualitySettings.shadowCascades });
		Assert.Equal(15, QualitySettings.shadowDistance);
		// A change from outside is undone by the next frame.
		Application.targetFrameRate = 30;
		Engine.Frame();
		Assert.Equal(90, Application.targetFrameRate);
		// At quality level 5 a new FixFps picks 2 cascades and distance 70.
		QualitySettings.SetQualityLevel(5);
		Hold(o => o.AddComponent<FixFps>());
		Assert.Equal(2, QualitySettings.shadowCascades);
		Assert.Equal(70, QualitySettings.shadowDistance);
	}

	[Fact]
	public void CameraAndScreenScaleFollowTheScreen() {
		// This 1280 by 2272 screen yields orthographic size 11.36 and a scale of 2 on x and y, z
		// left at 1.
		Screen.width = 1280;
		Screen.height = 2272;
		GameObject held = Hold(o => { o.AddComponent<Camera>(); o.AddComponent<MainCamera>(); o.AddComponent<ScaleScreen>(); });
		Assert.Equal(11.36f, held.GetComponent<Camera>().orthographicSize, 4);
		Assert.Equal(new Vector3(2, 2, 1), held.transform.localScale);
	}

	[Fact]
	public void HelpersMoveScaleAndTurn() {
		CalnorenBase helper = Hold(o => o.AddComponent<CalnorenBase>()).GetComponent<CalnorenBase>();
		GameObject o2 = new GameObject("Other");
		helper.MoveVector(o2, new Vector3(1, 0, 0), 6);
		helper.MoveCoordinatesPosition(o2, 1, 2);
		Assert.Equal(new Vector3(1.1f, 2, 0), o2.transform.position);
		// The clamp bounds pull (10, -10) in to (3, -3).
		helper.MoveCoordinatesLocalPositionClamp(o2, 10, -10, 3, 3, -3, -3);
		Assert.Equal(new Vector3(3, -3, 0), o2.transform.localPosition);
		// Both tweens last 0.5 s, so 0.55 s of frames ends them exactly on their targets.
		helper.MoveTwoPointLocalPosition(o2, new Vector3(5, 5, 0), 0.5f);
		helper.ChangeScale(Vector3.one, new Vector3(2, 2, 2), 0.5f);
		Engine.Run(0.55f);
		Assert.Equal(new Vector3(5, 5, 0), o2.transform.localPosition);
		Assert.True(helper.transform.localScale == new Vector3(2, 2, 2));
		// Facing along +x turns o2 to 90 degrees on z.
		helper.RotateFollowing(o2, new Vector3(1, 0, 0));
		Assert.Equal(90, o2.transform.localEulerAngles.z, 3);
		// x is 640/1136 and y its inverse.
		Assert.Equal(new Vector2(640 / 1136f, 1136 / 640f), helper.ratioScreen());
	}

	[Fact]
	public void HelpersCreateAndPoolObjects() {
		CalnorenBase helper = Hold(o => o.AddComponent<CalnorenBase>()).GetComponent<CalnorenBase>();
		GameObject prefab = Engine.Prefab(new GameObject("Thing"));
		prefab.AddComponent<tk2dSprite>();
		// The copy is parented under the helper at local (1, 1, 0).
		GameObject made = helper.createGameobject(true, new Vector3(1, 1, 0), new Vector3(2, 2, 1), prefab, helper.gameObject);
		Assert.Equal(helper.transform, made.transform.parent);
		Assert.Equal(new Vector3(1, 1, 0), made.transform.localPosition);
		List<GameObject> pool = new List<GameObject>();
		// The pool gets 3 inactive copies; after one setActiveGameObjectInList the first two are
		// active and getActiveGameObjectInList returns 1.
		helper.AddDataList(3, pool, prefab, helper.gameObject);
		Assert.Equal(3, pool.Count(p => !p.activeSelf));
		helper.setActiveGameObjectInList(pool);
		Assert.Equal(1, helper.getActiveGameObjectInList(pool));
		Assert.Equal(new[] { true, true, false }, pool.Select(p => p.activeSelf));
		List<tk2dSprite> sprites = new List<tk2dSprite>();
		// Sprites come from the pool's first two objects, so sprites[1] belongs to pool[1].
		helper.AddDataListTk2dSprite(2, sprites, pool);
		helper.setSpriteObject(sprites[1], 4);
		Assert.Equal(4, pool[1].GetComponent<tk2dSprite>().spriteId);
		// The scene change shows only after the next frame.
		helper.callScene("Home");
		Engine.Frame();
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void TextureScrollsWithTimeAndRoadsSpeedUpAt100() {
		// Play must be on for scrolling to run.
		Common.playGame = true;
		UV_Scrolling scroll = Hold(o => { o.AddComponent<Renderer>(); o.AddComponent<UV_Scrolling>().isRoad = true; }).GetComponent<UV_Scrolling>();
		Engine.Run(1);
		Assert.Equal(-Time.time * 0.05f, scroll.renderer.material.mainTextureOffset.x, 4);
		// Speed 2 holds for 3 seconds: still 2 at 2.9 s, back to 0.05 at 3.1 s.
		scroll.IncreaseSpeed(2);
		Engine.Run(2.9f);
		Assert.Equal(2, scroll.scrollSpeed);
		Engine.Run(0.2f);
		Assert.Equal(0.05f, scroll.scrollSpeed);
		// A road at score 100 switches to 0.7 on the next frame.
		Common.score = 100;
		Engine.Frame();
		Assert.Equal(0.7f, scroll.scrollSpeed);
	}

	[Fact]
	public void BulletMovesAlongZAndGoesAfter2SecondsOfRealTime() {
		// At half time scale z follows 0.8 times Time.time, and the bullet is gone after 2.1 s of
		// Run.
		Time.timeScale = 0.5f;
		GameObject bullet = Hold(o => o.AddComponent<Bullet>());
		Engine.Run(1);
		Assert.Equal(0.8f * Time.time, bullet.transform.position.z, 4);
		Engine.Run(1.1f);
		Assert.DoesNotContain(bullet, Engine.objects);
	}

	[Fact]
	public void TouchDestroysTheObjectAndSpawnsTheEnemyAtTheTop() {
		// Tapping Target destroys it and clones the enemy prefab at y 5 with x within ±2.82.
		GameObject target = Hold(o => {
			o.AddComponent<EasyTouch>();
			Monster monster = o.AddComponent<Monster>();
			monster.enemy = Engine.Prefab(new GameObject("Enemy"));
			new GameObject("Target").AddComponent<BoxCollider2D>();
		});
		Engine.Tap("Target");
		Assert.Null(GameObject.Find("Target"));
		GameObject enemy = GameObject.Find("Enemy(Clone)");
		Assert.Equal(5, enemy.transform.position.y, 3);
		Assert.InRange(enemy.transform.position.x, -2.82f, 2.82f);
	}

	[Fact]
	public void KeyboardDrivesTheJoystickOnWindowsOnly() {
		EasyJoystick joystick = Hold(o => o.AddComponent<ManualControl>().Joystick = o.AddComponent<EasyJoystick>()).GetComponent<EasyJoystick>();
		// Axes are set, but on the default platform the joystick stays visible; on WindowsPlayer
		// it hides and takes the axis values.
		Engine.SetAxis("Horizontal", 1);
		Engine.SetAxis("Vertical", -0.5f);
		Engine.Frame();
		Assert.True(joystick.visible);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Engine.Frame();
		Assert.False(joystick.visible);
		Assert.Equal(new object[] { 1f, -0.5f }, new object[] { joystick.JoystickAxis.x, joystick.JoystickAxis.y });
	}

	[Fact]
	public void ReactivationTurnsColliderAndRendererBackOn() {
		GameObject held = Hold(o => { o.AddComponent<Renderer>(); o.AddComponent<BoxCollider2D>(); o.AddComponent<Construction>(); });
		// Renderer and collider switched off, then the object deactivated and reactivated, must
		// both come back on.
		held.renderer.enabled = held.collider2D.enabled = false;
		held.SetActive(false);
		held.SetActive(true);
		Assert.True(held.renderer.enabled && held.collider2D.enabled);
	}
}
