/*
 * Drives sign-in and sharing with a user id and name taken from environment variables. The
 * constructor sets them for each test, and Dispose clears them before the base restores the
 * console.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SignInTests : Play
{
	public SignInTests()
	{
		Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", "1001");
		Environment.SetEnvironmentVariable("FACEBOOK_USER_NAME", "Ann Lee");
	}

	public override void Dispose()
	{
		Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
		Environment.SetEnvironmentVariable("FACEBOOK_USER_NAME", null);
		base.Dispose();
	}

	[Fact]
	public void LoginShowsTheNameAndLogoutClearsIt()
	{
		Host.Start("SelectLevel");
		Assert.True(FB.IsInitialized);
		Do("click fblogin Facebook", "wait 0.1");
		Assert.Contains("userName: Ann Lee", Do("look"));
		Assert.True(Get<RawImage>("IMG").enabled);
		Assert.True(Get<Facebookconnect>("Facebook").sec);
		Assert.Equal("Ann Lee", PlayerPrefs.GetString("USERNAME_name"));
		Assert.Equal("1001", PlayerPrefs.GetString("USERNAME"));
		// Logging out hides the picture and stores empty strings under both keys.
		Do("click OnFBLogOut Facebook", "wait 0.1");
		Assert.False(FB.IsLoggedIn);
		Assert.DoesNotContain("userName:", Do("look"));
		Assert.False(Get<RawImage>("IMG").enabled);
		Assert.Equal("", PlayerPrefs.GetString("USERNAME_name"));
		Assert.Equal("", PlayerPrefs.GetString("USERNAME"));
	}

	[Fact]
	public void LoginWithoutAnAccountShowsNothing()
	{
		// With no user id, login prints "Login failed" and stores no name.
		Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
		Host.Start("SelectLevel");
		Assert.Contains("Login failed", Do("click fblogin Facebook", "wait 0.1"));
		Assert.False(FB.IsLoggedIn);
		Assert.DoesNotContain("userName:", Do("look"));
		Assert.Equal("", PlayerPrefs.GetString("USERNAME_name"));
	}

	[Fact]
	public void ShareWhenSignedInPostsAScreenshot()
	{
		Host.Start("SelectLevel");
		Do("click fblogin Facebook", "wait 0.1");
		// The game-over scene is loaded directly while logged in. Sharing prints a response id
		// that begins with the user id.
		Application.LoadLevel("GameOverscene");
		Do("wait 0.05");
		Assert.Contains("{\"id\":\"1001_1\"}", Do("click FbShare menu", "wait 0.02"));
	}

	[Fact]
	public void ShareWhenSignedOutDoesNothing()
	{
		Host.Start("GameOverscene");
		// Signed out, sharing prints nothing at all.
		Assert.Equal("", Do("click FbShare menu", "wait 0.05"));
		Assert.False(FB.IsLoggedIn);
	}
}
