/*
 * Opens a store page for rating the app, chosen by the running platform.
 */
using UnityEngine;

public class scr_rate : MonoBehaviour {
	
	public void btnRate()
	{
		// Android and every platform not listed use the same page; only iPhone and the OSX web
		// player get the other link.
		if ((Application.platform == RuntimePlatform.Android)) {    
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}
		else if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.OSXWebPlayer)) {    
			Application.OpenURL("https://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=000000000&mt=8");
		}
		else {    
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}
		
		
	}
}
