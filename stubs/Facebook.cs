// Stand-in for the Facebook SDK for Unity, a sign-in service: it logs in whoever asks unless a
// test cancels, keeps what is posted and answers API calls from its own state, each callback a
// frame later. It fetches nothing.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook {
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { GET }

	public class FBResult {
		public string Error { get; internal set; }
		public string Text { get; internal set; }
	}

	public static class FB {
		public static bool IsLoggedIn;
		public static string UserId = "";
		/// <summary>What the last login asked for.</summary>
		public static string Scope;
		/// <summary>The last post, by field.</summary>
		public static Dictionary<string, string> Posted;
		/// <summary>How many of the next API calls fail.</summary>
		public static int ApiErrors;
		/// <summary>Set by a test: the user cancels the login dialog.</summary>
		public static bool LoginCancelled;

		static void Later(FacebookDelegate callback, FBResult result) {
			if(callback != null) Engine.ticks.Add(() => { callback(result); return true; });
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null) {
			Engine.ticks.Add(() => { onInitComplete(); return true; });
		}

		public static void Login(string scope = "", FacebookDelegate callback = null) {
			if(LoginCancelled) {
				Later(callback, new FBResult { Error = "login cancelled" });
				return;
			}
			IsLoggedIn = true;
			UserId = "1";
			Scope = scope;
			Later(callback, new FBResult { Text = JsonSerializer.Serialize(new Dictionary<string, string> { { "user_id", UserId } }) });
		}

		public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", FacebookDelegate callback = null) {
			Posted = new Dictionary<string, string> {
				{ "link", link }, { "linkName", linkName }, { "linkCaption", linkCaption }, { "linkDescription", linkDescription }, { "picture", picture }
			};
			Later(callback, new FBResult { Text = JsonSerializer.Serialize(Posted) });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback = null) {
			if(ApiErrors > 0) {
				ApiErrors--;
				Later(callback, new FBResult { Error = "the request failed" });
			} else {
				Later(callback, new FBResult { Text = JsonSerializer.Serialize(new Dictionary<string, string> { { "id", UserId }, { "query", query }, { "method", method.ToString() } }) });
			}
		}
	}

	public static class Util {
		public static void Log(string message) { Debug.Log(message); }
		public static void LogError(string message) { Debug.Log("Error: " + message); }
		/// <summary>A JSON object's fields, each as text.</summary>
		public static Dictionary<string, string> DeserializeJSONProfile(string response) {
			return JsonDocument.Parse(response).RootElement.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.ToString());
		}
	}
}
