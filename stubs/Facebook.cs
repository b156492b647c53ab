/*
 * Stand-in for the Facebook SDK's parts that the scripts use (FB, FBResult, FacebookDelegate,
 * Facebook.HttpMethod, Facebook.MiniJSON.Json, ConsoleBase, InteractiveConsole): a plain local
 * sign-in service, not Facebook. Login signs in the one local account that the environment
 * variables FACEBOOK_USER_ID and FACEBOOK_USER_NAME name, granting what was asked; with them unset
 * the login fails and nobody is signed in. Answers come at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Facebook;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; }
	public string Error { get; }
}

public static class FB
{
	static string userName;
	static HashSet<string> granted = new HashSet<string>();
	static int posts;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn => UserId != null;
	public static string UserId { get; private set; }

	public static void Init() => IsInitialized = true;

	public static void Login(string scope, FacebookDelegate callback)
	{
		var id = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");
		var name = Environment.GetEnvironmentVariable("FACEBOOK_USER_NAME");
		if (!IsInitialized || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(name))
		{
			callback(new FBResult("", "Login failed"));
			return;
		}
		UserId = id;
		userName = name;
		granted.UnionWith(scope.Split(','));
		callback(new FBResult(JsonSerializer.Serialize(new { user_id = id, granted_scopes = string.Join(",", granted) })));
	}

	public static void Logout()
	{
		UserId = null;
		granted.Clear();
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		object answer = null;
		if (IsLoggedIn && method == HttpMethod.GET && query == "/me/permissions")
			answer = new { data = granted.Select(p => new { permission = p, status = "granted" }) };
		else if (IsLoggedIn && method == HttpMethod.GET && query == "me?fields=name")
			answer = new { name = userName, id = UserId };
		else if (IsLoggedIn && method == HttpMethod.POST && query == "me/photos" && granted.Contains("publish_actions"))
			answer = new { id = UserId + "_" + ++posts };
		var error = IsLoggedIn ? "Not allowed: " + method + " " + query : "Not signed in";
		callback(answer != null ? new FBResult(JsonSerializer.Serialize(answer)) : new FBResult(JsonSerializer.Serialize(new { error = new { message = error } }), error));
	}
}

public class ConsoleBase : MonoBehaviour
{
	public void CallFBInit() => FB.Init();

	public void CallFBLogin() => FB.Login("public_profile,email,user_friends", Callback);

	public void CallFBLoginForPublish() => FB.Login("publish_actions", Callback);

	public void CallFBLogout() => FB.Logout();

	protected void Callback(FBResult result) => Debug.Log(result.Error ?? result.Text);
}

public class InteractiveConsole : ConsoleBase
{
	// Nothing is drawn, so the post carries no picture; the answer is written out.
	public IEnumerator TakeScreenshot()
	{
		yield return new WaitForEndOfFrame();
		FB.API("me/photos", HttpMethod.POST, Callback);
	}
}

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

namespace Facebook.MiniJSON
{
	// Hands on to System.Text.Json: objects, arrays, strings, long or double, bool and null.
	public static class Json
	{
		public static object Deserialize(string json) => Convert(JsonDocument.Parse(json).RootElement);

		static object Convert(JsonElement e) => e.ValueKind switch
		{
			JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value)),
			JsonValueKind.Array => e.EnumerateArray().Select(Convert).ToList(),
			JsonValueKind.String => e.GetString(),
			JsonValueKind.Number => e.TryGetInt64(out var l) ? l : e.GetDouble(),
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			_ => null,
		};
	}
}
