using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Facebook;
using UnityEngine;

// The engine's state is static: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, game state and sign-in, and no connection.</summary>
public abstract class GameTest : IDisposable {
	readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
	readonly TextWriter output = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Engine.Reset();
		Scenes.Register();
		Common.playGame = Common.sound = Common.die = Common.winner = false;
		Common.score = Common.countBall = Common.countBallWin = 0;
		FB.IsLoggedIn = FB.LoginCancelled = false;
		FB.Posted = null;
		FB.ApiErrors = 0;
		// Nothing listens on port 1
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
		Console.SetOut(log);
	}

	public void Dispose() {
		WebRequest.DefaultWebProxy = proxy;
		Console.SetOut(output);
	}

	/// <summary>The connection check reaches a listener on this machine.</summary>
	protected static void Online() {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Task.Run(() => {
			while(true) {
				using(TcpClient client = listener.AcceptTcpClient()) {
					StreamReader reader = new StreamReader(client.GetStream());
					while(reader.ReadLine() != "") { }
					byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
					client.GetStream().Write(answer, 0, answer.Length);
				}
			}
		});
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static int Sprite(string name) { return GameObject.Find(name).GetComponent<tk2dSprite>().spriteId; }
	protected static GameObject[] All(string name) { return Engine.objects.Where(o => o.name == name).ToArray(); }

	protected static void RunUntil(Func<bool> done, float seconds) {
		for(float t = 0; !done() && t < seconds; t += Engine.step) Engine.Frame();
		Xunit.Assert.True(done());
	}

	/// <summary>A scene of one object, with a main camera, built by the test.</summary>
	protected static GameObject Hold(Action<GameObject> build) {
		GameObject held = null;
		Engine.scenes["Test"] = () => {
			GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			held = new GameObject("Held");
			build(held);
		};
		Engine.Load("Test");
		return held;
	}
}
