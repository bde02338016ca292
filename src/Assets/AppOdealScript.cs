/*
 * Connects the game to Appodeal ads. On Awake it registers itself as the listener for banner,
 * interstitial and rewarded video, then initializes all three. The public methods forward show,
 * hide and cache requests. The callbacks only write status text and, for the video, outcome flags
 * into static fields of VariablesGlobalesScript.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AppOdealScript : MonoBehaviour, IBannerAdListener, IInterstitialAdListener, IRewardedVideoAdListener {
	public static AppOdealScript appOdealScript;

	void Awake(){
		// Only the first instance is kept in the static field, but every instance still
		// re-registers as the listener and initializes again.
		if(appOdealScript == null) appOdealScript = this;
		// Keeps this object alive when a new scene loads.
		DontDestroyOnLoad(this);
		Appodeal.setBannerCallbacks(this);
		Appodeal.setInterstitialCallbacks(this);
		Appodeal.setRewardedVideoCallbacks(this);
		Appodeal.initialize(Appodeal.BANNER_BOTTOM | Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
	}

	public void MostrarBanner(){
		// Appodeal only shows an interstitial or video after cache has loaded it, and the show
		// uses it up. Call the matching cache method first each time.
		Appodeal.show(Appodeal.BANNER_BOTTOM);
	}

	public void EsconderBanner(){
		Appodeal.hide(Appodeal.BANNER_BOTTOM);
	}

	public void MostrarInterstitial(){
		Appodeal.show(Appodeal.INTERSTITIAL);
	}

	public void CargarCacheInterstitial(){
		Appodeal.cache(Appodeal.INTERSTITIAL);
	}

	public void MostrarVideo(){
		Appodeal.show(Appodeal.REWARDED_VIDEO);
	}

	public void CargarCacheVideo(){
		Appodeal.cache(Appodeal.REWARDED_VIDEO);
	}

	//Banner
	public void onBannerLoaded(){ VariablesGlobalesScript.textoBanner = "Banner loaded"; }
	public void onBannerFailedToLoad(){ VariablesGlobalesScript.textoBanner = "Banner failed to load"; }
	public void onBannerShown(){ VariablesGlobalesScript.textoBanner = "Banner shown"; }
	public void onBannerClicked(){ VariablesGlobalesScript.textoBanner = "Banner clicked"; }

	//Interstitial
	public void onInterstitialLoaded(){ VariablesGlobalesScript.textoInteres = "Interstitial loaded"; }
	public void onInterstitialFailedToLoad(){ VariablesGlobalesScript.textoInteres = "Interstitial failed to load"; }
	public void onInterstitialShown(){ VariablesGlobalesScript.textoInteres = "Interstitial shown"; }
	public void onInterstitialClosed(){ VariablesGlobalesScript.textoInteres = "Interstitial closed"; }

	//Video: visto hasta el final para continuar el juego
	public void onRewardedVideoLoaded(){ VariablesGlobalesScript.textoMedio = "Video loaded"; }
	public void onRewardedVideoFailedToLoad(){ FalloVideo("Video failed to load"); }
	public void onRewardedVideoShown(){ VariablesGlobalesScript.textoMedio = "Video shown"; }

	/// <summary>
	/// Both outcomes set opcionVerAds. vioAdsConExito then tells whether the video was watched to
	/// its end.
	/// </summary>
	public void onRewardedVideoClosed(bool terminado){
		if(terminado){
			VariablesGlobalesScript.textoMedio = "Video finished";
			VariablesGlobalesScript.vioAdsConExito = true;
			VariablesGlobalesScript.opcionVerAds = true;
		}
		else{
			FalloVideo("Video closed before its end");
		}
	}

	/// <summary>
	/// The same reason text goes to textoMedio and fallaVideo, for a failed load and for an early
	/// close alike.
	/// </summary>
	void FalloVideo(string razon){
		VariablesGlobalesScript.textoMedio = razon;
		VariablesGlobalesScript.fallaVideo = razon;
		VariablesGlobalesScript.vioAdsConExito = false;
		VariablesGlobalesScript.opcionVerAds = true;
	}
}
