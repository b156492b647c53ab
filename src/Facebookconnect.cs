/*
 * Drives social sign-in through a ConsoleBase component found on the "Interactive Console" object.
 * Enabling this component initialises the SDK, and fblogin starts a login. Update polls
 * FB.IsLoggedIn: once logged in, it starts UserImage once per login (guarded by isonce) and checks
 * permissions once (guarded by sec). UserImage shows the profile picture, then requests the name
 * for UserCallBack to display and store. OnFBLogOut clears the UI and stored keys, and LoggingOut
 * polls briefly to clear the UI again once the SDK reports the logout.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine.UI;

public class Facebookconnect : MonoBehaviour
{
    private static FacebookDelegate OnProfileComplete;
    public RawImage IMG;
    public Text userName;
    /// <summary>
    /// Becomes true once the permission query is sent, so Update issues it only once; this class
    /// never sets it back to false.
    /// </summary>
    public bool sec;
    public byte[] profilepic;
    /// <summary>
    /// True means the picture and name still need loading for the current login; fblogin resets it
    /// so each new login loads them again.
    /// </summary>
    public bool isonce = true;

    private void OnEnable()
    {
        var f = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
        f.enabled = false;
        f.enabled = true;
        var ss = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
        ss.CallFBInit();
    }

    public void fblogin()
    {
        isonce = true;
        var ss = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
        ss.CallFBInit();
        var ss1 = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
        ss1.CallFBLogin();
    }

    void Update()
    {
        if (FB.IsLoggedIn)
        {
            if (isonce)
            {
                StartCoroutine(UserImage());
                isonce = false;
            }
        }
        if (FB.IsLoggedIn)
        {
            if (!sec)
            {
                // The response lists entries with "permission" and "status"; only
                // "publish_actions" is examined, and any status other than "granted" starts a
                // publish-permission login.
                FB.API("/me/permissions", HttpMethod.GET, delegate (FBResult response) {
                    var dict = Json.Deserialize(response.Text) as IDictionary;
                    var data = (List<object>)dict["data"];
                    foreach(IDictionary permission in data)
                    {
                        if ((string)permission["permission"] == "publish_actions")
                        {
                            string status = (string)permission["status"];

                            if (status != "granted")
                            {
                                var ss1 = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
                                ss1.CallFBLoginForPublish();
                            }
                        }
                    }
                });
                // Set right after sending rather than in the callback, so frames that run while
                // the response is pending don't send more queries.
                sec = true;
            }
        }
    }

    IEnumerator UserImage()
    {
        WWW url = new WWW ("https://graph.facebook.com/" + FB.UserId.ToString () + "/picture?type=large");
        // LoadImageIntoTexture resizes the texture to the downloaded image, so the 128x128 size is
        // only a starting value.
        Texture2D textFb2 = new Texture2D (128, 128, TextureFormat.RGB24, false);
        yield return url;
        url.LoadImageIntoTexture (textFb2);
        profilepic = textFb2.EncodeToPNG ();
        IMG.enabled = true;
        userName.enabled = true;
        IMG.texture = textFb2;
        FB.API ("me?fields=name", HttpMethod.GET, UserCallBack);
    }

    private void UserCallBack (FBResult result)
    {
        string text;
        if (result.Error != null)
        {
           return;
        }
        else
        {
          text = result.Text;
        }
        // Expects a JSON object with "name" and "id"; "USERNAME_name" stores the display name and
        // "USERNAME" stores the account id.
        var dict = Json.Deserialize( text ) as IDictionary;
        userName.text = dict["name"].ToString();
        PlayerPrefs.SetString ("USERNAME_name", dict ["name"].ToString ());
        PlayerPrefs.SetString ("USERNAME", dict ["id"].ToString ());
    }

    public void OnFBLogOut()
    {
        if (FB.IsLoggedIn)
        {
            var ss1 = GameObject.Find("Interactive Console").GetComponent<ConsoleBase>();
            ss1.CallFBLogout();

            // Checks every 0.5 s for up to 2 s (four attempts) and clears the picture and name as
            // soon as FB.IsLoggedIn turns false.
            StartCoroutine(LoggingOut());

            PlayerPrefs.SetString ("isLoggeInGoogle", "false");
            PlayerPrefs.SetString ("USERNAME", string.Empty);
            PlayerPrefs.SetString ("USERNAME_name",null);
            IMG.enabled = false;
            userName.enabled = false;
            userName.text = string.Empty;
            IMG.texture = null;
        }
    }
    IEnumerator LoggingOut()
    {
        float secondsOfTrying = 2f;
        float secondsPerAttempt = 0.5f;
        while (secondsOfTrying > 0)
        {
            if (!FB.IsLoggedIn)
            {
                IMG.enabled = false;
                userName.enabled = false;
                userName.text = string.Empty;
                IMG.texture = null;
                break;
            }
            secondsOfTrying -= secondsPerAttempt;
            yield return new WaitForSeconds(secondsPerAttempt);
        }
    }
}
