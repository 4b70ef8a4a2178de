/*
 * Runs the start screen: it sets up the sound preference, loads the Play scene on tap and offers a
 * Facebook share. The share path checks connectivity, initialises the SDK, logs in if needed,
 * opens a feed post and requests the user's photos, retrying that request on failure. The click
 * flag set on each Share tap locks Play and Share until the feed callback, the no-connection
 * dialog or a failed login clears it.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Net;
using System.Collections.Generic;
public class Home : MonoBehaviour {
	
	#region property faceboook
		private static List<object> friends = null;
		private static Dictionary<string, string> profile;
	#endregion
	
	public GameObject btnFacebook;
	public GameObject btnSound;
	public GameObject btnPlay;
	
	public AudioClip audioBtn;
	
	
	public GameObject dialogConnection;
	
	tk2dSprite spriteSound;
	
	bool connectionInternet;
	
	bool click;
	// Retries of the photos request since the last login.
	int lanThu;
	private string meQueryString = "me/photos";
	
	// Use this for initialization
	void Awake () {
		spriteSound = btnSound.GetComponent<tk2dSprite>();
	}
	void Start(){
		
		// On first launch sound defaults to on and is stored as 1, and the sound button keeps the
		// sprite it has in the scene.
		if(!PlayerPrefs.HasKey("aaSound")){
			PlayerPrefs.SetInt("aaSound", 1);
			Common.sound = true;
		}else if(PlayerPrefs.GetInt("aaSound") == 1){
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
				
			// A ray of zero length cast from the tap point picks up the collider under it, if any.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.collider != null){
				if(hit.transform.gameObject == btnPlay && !click){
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
					Debug.Log(Common.sound);
				}
				
				// While click is true, Play and Share are both locked. RensatroCallBack,
				// DisableDialog or a failed login unlock them.
				if(hit.transform.gameObject == btnFacebook && !click){
						
						if(Common.sound){
							audio.PlayOneShot(audioBtn);
						}
						
					
					// The connectivity check runs synchronously, so this frame waits for the
					// request to open or fail.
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
        // SetInit runs once the SDK is ready and either proceeds to OnLoggedIn or requests login,
        // continuing in LoginCallback.
        FB.Init(SetInit, OnHideUnity);
        
    }
	
	
	public void ShareFaceBook(){
        FB.Feed(
            link: "https://play.google.com/store/search?q=syrorio",
            linkName: "aa+",
            linkCaption: "Rensatro Development Unity",
            linkDescription: "aa+ game top 100 play very funny.You dowload and play now",
            picture: "http://203.0.113.10:2014/TK-1000.png",
			callback: RensatroCallBack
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
            FB.Login("public_profile,user_friends,email", LoginCallback);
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
        // Reset before the first request so every login starts with a fresh retry budget.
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
            // Example: failures with lanThu at 0, 1 and 2 each send a retry; the next failure
            // finds 3 and gives up, so at most four requests are sent.
            Util.LogError(result.Error);
            // Let's just try again
            if (lanThu++ < 3)
                FB.API(meQueryString, Facebook.HttpMethod.GET, APICallback);
            return;
        }
        // On success the parsed result replaces the static profile, which outlives this scene.
        profile = Util.DeserializeJSONProfile(result.Text);
		Debug.Log(profile);
    }
	#endregion
	
	/// <summary>
	/// Feed callback: it ignores the result, so Play and Share unlock whatever the outcome of the
	/// post.
	/// </summary>
	void RensatroCallBack(FBResult resul){
		click = false;
	}
	
	public bool HasConnection()
    {
        try
        {
            using (var client = new WebClient())
            {
                // Any exception while opening the address is caught and reported as no connection.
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
		
		// The dialog stays up for two seconds; clearing click afterwards unlocks Play and Share.
		yield return new WaitForSeconds(2f);
		dialogConnection.SetActive(false);
		click = false;
	}
}
