// The example plays the Unity player's part: it builds the three scenes in code, as the editor's
// scenes would hold them (blank art, silent clips), loads Home and takes typed commands:
// "tap NAME", "tap" (the screen's centre) and "wait SECONDS".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load("Home");
Scenes.Print();
string line;
while((line = Console.ReadLine()) != null) {
	// Splitting at the first space only keeps a NAME with spaces whole. An empty line gives
	// words[0] as "", which falls through to the usage line.
	string[] words = line.Trim().Split(' ', 2);
	float seconds;
	if(words[0] == "tap" && words.Length == 1) {
		// A bare "tap" hits the screen's centre: with Screen at 640 by 1136, that is (320, 568).
		Engine.Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));
	} else if(words[0] == "tap") {
		if(!Engine.Tap(words[1])) Console.WriteLine("no " + words[1] + " here");
	} else if(words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
		Engine.Run(seconds);
	} else {
		Console.WriteLine("tap NAME | tap | wait SECONDS");
		// Skips the Print below, so a command that is not understood leaves no second listing of
		// an unchanged scene.
		continue;
	}
	Scenes.Print();
}

public static class Scenes {
	public static void Register() {
		Engine.scenes["Home"] = () => {
			MainCamera();
			Home home = Make("Home", 0, 3).AddComponent<Home>();
			home.gameObject.AddComponent<AudioSource>();
			home.audioBtn = new AudioClip();
			Buttons(out home.btnPlay, out home.btnSound, out home.btnFacebook, out home.dialogConnection);
			Make("FixFps", 0, 0).AddComponent<FixFps>();
		};
		Engine.scenes["End"] = () => {
			MainCamera();
			GameObject endObject = Make("End", 0, 3);
			endObject.AddComponent<tk2dSprite>();
			endObject.AddComponent<AudioSource>();
			End end = endObject.AddComponent<End>();
			end.audioBtn = new AudioClip();
			Buttons(out end.btnPlay, out end.btnSound, out end.btnFacebook, out end.dialogConnection);
			Text("Level", 0, 2).AddComponent<ShowLevel1>();
		};
		Engine.scenes["Play"] = () => {
			Camera camera = MainCamera();
			camera.gameObject.AddComponent<MainCamera>();
			camera.gameObject.AddComponent<tk2dCamera>();
			ControlCircle control = Make("ControlCircle", 0, 0).AddComponent<ControlCircle>();
			control.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
			// The circle, 1 unit across; Circle puts it at (0, 1)
			control.circle = Make("Circle", 0, 0);
			control.circle.AddComponent<Renderer>();
			control.circle.AddComponent<CircleCollider2D>();
			Circle circle = control.circle.AddComponent<Circle>();
			circle.camera = camera;
			GameObject level = Text("Level", 0, 0);
			level.AddComponent<ShowLevel>();
			circle.numberShowLevel = Engine.Prefab(level);
			// Sockets 0.8 from the centre, each turned as LoadQue turns its index; a landed ball
			// sits 0.59 further out
			GameObject sockets = Make("LoadQue", 0, 0, control.circle.transform);
			sockets.transform.localScale = new Vector3(0.35f, 0.35f, 1);
			LoadQue loadQue = sockets.AddComponent<LoadQue>();
			// Dividing by the parent's 0.35 scale puts the sockets 0.8 world units out: r = 0.8 /
			// 0.35 ≈ 2.286 local. d = r · 0.7071 ≈ 1.616 puts the diagonals at 45° on the same
			// radius.
			float r = 0.8f / 0.35f, d = r * 0.7071f;
			// The order is up, down, right, left, then the diagonals. A level with four sockets
			// takes the first four, which the tests check at angles 270, 90, 180 and 0.
			loadQue.listToaDo = new Vector3[] {
				new Vector3(0, r, 0), new Vector3(0, -r, 0), new Vector3(r, 0, 0), new Vector3(-r, 0, 0),
				new Vector3(d, -d, 0), new Vector3(-d, -d, 0), new Vector3(-d, d, 0), new Vector3(d, d, 0)
			};
			GameObject landed = Make("BongGanQue", 0, 0);
			landed.AddComponent<BongGanQue>();
			landed.AddComponent<CircleCollider2D>();
			Text("SoGanQue", 0, 0, landed.transform).AddComponent<NumberBongGanQue>();
			GameObject que = Make("Que", 0, 0);
			ControlQue controlQue = que.AddComponent<ControlQue>();
			controlQue.ball = Engine.Prefab(landed);
			controlQue.sound = new AudioClip();
			que.AddComponent<AudioSource>();
			que.AddComponent<Que>();
			que.AddComponent<CircleCollider2D>();
			loadQue.que = Engine.Prefab(que);
			// The column below the circle: balls 0.35 across, the front one at y -2.61
			GameObject column = Make("TaoBong", 0, -2);
			// Under the 0.35 scale, each unit-quad ball is 0.35 world units across.
			column.transform.localScale = new Vector3(0.35f, 0.35f, 1);
			GameObject ball = Make("Bong", 0, 0);
			ball.tag = "ball";
			ball.AddComponent<Renderer>();
			ball.AddComponent<CircleCollider2D>().isTrigger = true;
			ball.AddComponent<ControlBong>();
			Text("So", 0, 0, ball.transform).AddComponent<Number>();
			column.AddComponent<TaoBong>().bong = Engine.Prefab(ball);
			Text("Touch", -2, 5).AddComponent<ControlCanBall>();
			Text("Perfect", 2, 5).AddComponent<ControlPerfect>();
		};
	}

	/// <summary>The scene's name, then each active object that shows a text or a sprite.</summary>
	public static void Print() {
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach(GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			TextMesh text = o.GetComponent<TextMesh>();
			tk2dSprite sprite = o.GetComponent<tk2dSprite>();
			if(text != null) Console.WriteLine("  " + o.name + ": " + text.text);
			else if(sprite != null) Console.WriteLine("  " + o.name + ": sprite " + sprite.spriteId);
		}
	}

	/// <summary>
	/// The parent is set after the position, and the parent setter keeps local values, so (x, y)
	/// counts from the parent when there is one.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.localPosition = new Vector3(x, y, 0);
		o.transform.parent = parent;
		return o;
	}

	static GameObject Text(string name, float x, float y, string text = "", Transform parent = null) {
		GameObject o = Make(name, x, y, parent);
		o.AddComponent<Renderer>();
		o.AddComponent<TextMesh>().text = text;
		return o;
	}

	/// <summary>
	/// Without this overload, a Transform given fourth would be matched against the string text
	/// parameter and would not compile.
	/// </summary>
	static GameObject Text(string name, float x, float y, Transform parent) { return Text(name, x, y, "", parent); }

	static Camera MainCamera() {
		GameObject o = Make("Main Camera", 0, 0);
		// ScreenToWorldPoint adds the camera's z, so a screen point with z 0 maps to world z -10.
		o.transform.localPosition = new Vector3(0, 0, -10);
		o.tag = "MainCamera";
		return o.AddComponent<Camera>();
	}

	static void Buttons(out GameObject play, out GameObject sound, out GameObject share, out GameObject dialog) {
		play = Make("Play", 0, 0);
		play.AddComponent<BoxCollider2D>();
		sound = Make("Sound", -1.5f, -2);
		sound.AddComponent<BoxCollider2D>();
		// Sprite 3 stands for sound on and 2 for sound off, going by the tests.
		sound.AddComponent<tk2dSprite>().spriteId = 3;
		share = Make("Share", 1.5f, -2);
		share.AddComponent<BoxCollider2D>();
		dialog = Text("Dialog", 0, -4, "No connection");
		// Starts hidden, so GameObject.Find and Print skip it until it is shown.
		dialog.SetActive(false);
	}
}
