/*
 * Runs the result screen: it picks the lost or finished sprite from Common.die, restores the sound
 * setting and handles taps on Play, Sound and Share. Share first checks connectivity. Without a
 * connection a dialog shows for two seconds; otherwise the Facebook SDK is initialised, the user
 * is logged in if needed, a feed post is opened and the user's photos are requested, with retries.
 * The click flag set on each Share tap keeps a second Share from starting.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Net;
using System.Collections.Generic;



public class End : MonoBehaviour {
	
	public GameObject btnFacebook;
	public GameObject btnSound;
	public GameObject btnPlay;
	
	private tk2dSprite tk2dSprite;
	
	tk2dSprite spriteSound;
	
	public AudioClip audioBtn;
	
	public GameObject dialogConnection;
	
	bool connectionInternet;
	
	bool click;
	// Retries of the photos request since the last login.
	int lanThu;
	
	#region proerty facebook
		private static List<object> friends = null;
		/// <summary>
		/// Holds the last parsed photos response; being static, it outlives this scene.
		/// </summary>
		private static Dictionary<string, string> profile;
		private string meQueryString = "me/photos";
	#endregion
	
	// Use this for initialization
	void Awake () {
		
		tk2dSprite = GetComponent<tk2dSprite>();
		spriteSound = btnSound.GetComponent<tk2dSprite>();
	}
	void Start(){
		if(Common.die){
			tk2dSprite.spriteId = 0;
		}else{
			tk2dSprite.spriteId = 1;
		}
		
		// Any value other than 1, including a missing key read as 0, turns sound off.
		if(PlayerPrefs.GetInt("aaSound") == 1){
			Common.sound = true;
			spriteSound.spriteId = 3;
		}else{
			Common.sound = false;
			spriteSound.spriteId = 2;
		}
		
		click = false;
		
	}
	void Update () {
		if(Input.GetMouseButtonDown(0)){
				
			// A zero-length ray from the tap point returns the collider under it, if any.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.collider != null){
				if(hit.transform.gameObject == btnPlay){
					if(Common.sound){
						audio.PlayOneShot(audioBtn);
					}
					Application.LoadLevel("Play");
				}
				
				if(hit.transform.gameObject == btnSound){
					Common.sound = !Common.sound;
					
					if(Common.sound){
						spriteSound.spriteId = 3;
						PlayerPrefs.SetInt("aaSound", 1);
					}else{
						spriteSound.spriteId = 2;
						PlayerPrefs.SetInt("aaSound", 0);
					}
				}
				
				// click blocks repeated share taps. On this screen only the no-connection dialog
				// or a failed login clear it again.
				if(hit.transform.gameObject == btnFacebook && !click){
					if(Common.sound){
						audio.PlayOneShot(audioBtn);
					}
					
					// HasConnection runs synchronously, so this tap's frame waits until the
					// request opens or fails.
					connectionInternet = HasConnection();
					if(connectionInternet){
						LoginFaceBook();
					}else{
						StartCoroutine("DisableDialog");
					}
					
					click = true;
				}
			}
		}
		
				
	}
	
	// facebook here
	
	public void LoginFaceBook()
    {
        // FB.Init calls SetInit when ready, which either goes straight to OnLoggedIn or asks for
        // login and continues in LoginCallback.
        FB.Init(SetInit, OnHideUnity);
        
    }
	
	
	
	public void ShareFaceBook(){
        FB.Feed(
            link: "https://play.google.com/store/search?q=syrorio",
            linkName: "aa+",
            linkCaption: "Rensatro Development Unity",
            linkDescription: "aa+ game top 100 play very funny.You dowload and play now",
            picture: "http://203.0.113.10:2014/TK-1000.png"
        );
    }
    void SetInit()
    {
        enabled = true; // "enabled" is a property inherited from MonoBehaviour
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
			
        } 
        else
        {
            FB.Login("public_profile,user_friends,email,publish_actions", LoginCallback);
        }
    }
		
	void LoginCallback(FBResult result)
    {
        Util.Log("LoginCallback");
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
        else
        {
            // Login cancelled or failed: share can be tapped again.
            click = false;
        }
    }
	
	void OnHideUnity(bool isGameShown)
    {
        Util.Log("OnHideUnity");
		if (!isGameShown)
        {
            // pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // start the game back up - we're getting focus again
            Time.timeScale = 1;
        }
    }
	
	
    void OnLoggedIn()
    {
        Util.Log("Logged in. ID: " + FB.UserId);
        ShareFaceBook();
        // Reset before the request so each login gets its own set of retries.
        lanThu = 0;
        FB.API(meQueryString, Facebook.HttpMethod.GET, APICallback);
    }
	
	#region API Callback
	
	void APICallback(FBResult result)
    {
        Util.Log("APICallback");
        // A failed request is retried at once, 3 times at most.
        if (result.Error != null)
        {
            // Trace: failures with lanThu at 0, 1 and 2 each send a retry; the fourth failure
            // reads 3 and stops, so at most four requests go out.
            Util.LogError(result.Error);
            // Let's just try again
            if (lanThu++ < 3)
                FB.API(meQueryString, Facebook.HttpMethod.GET, APICallback);
            return;
        }
        profile = Util.DeserializeJSONProfile(result.Text);
		Debug.Log(profile);
    }
	#endregion
	
	
	public bool HasConnection()
    {
        try
        {
            using (var client = new WebClient())
            {
                // Any exception while opening the address, such as having no network, lands in the
                // catch and yields false.
                using (client.OpenRead("http://www.google.com"))
                    return true;
            }
        }
        catch
        {
            return false;
        }
    }
	
	
	IEnumerator DisableDialog(){
		if(!dialogConnection.activeInHierarchy){
			dialogConnection.SetActive(true);
		}
		
		yield return new WaitForSeconds(2f);
		dialogConnection.SetActive(false);
		// Only after the dialog closes can Share be tapped again.
		click = false;
	}
	
}
