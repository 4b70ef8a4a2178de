using UnityEngine;

public class FixFps : MonoBehaviour {
	
		private BoxCollider2D boxCollider;
		void Awake(){
		Application.targetFrameRate = 90;
		QualitySettings.vSyncCount = 0;// set vSyncCount to 0 so that targetFrameRate works
		QualitySettings.antiAliasing = 0;
	
		// Shadows change only at quality levels 0 and 5. Other levels keep their project settings.
		if(QualitySettings.GetQualityLevel() == 0) {
			QualitySettings.shadowCascades = 0;
			QualitySettings.shadowDistance = 15;
		}
		else if(QualitySettings.GetQualityLevel() == 5) {
			// this is very high end so include cascade shadow maps to improve quality and better illustrate benefit of cascadedlightmapping
			QualitySettings.shadowCascades = 2;
			QualitySettings.shadowDistance = 70;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			// Puts the 90 fps target back on any frame where something has lowered it.
			if(Application.targetFrameRate<90){
				Application.targetFrameRate=90;
			}
		
	}
}
