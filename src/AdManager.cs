using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

using GoogleMobileAds.Api;
using AdColony;

/// <summary>
/// Singleton that picks one of three interstitial networks per call and schedules the next load.
/// Only the last instance to run Awake is reachable through instance.
/// </summary>
public class AdManager : MonoBehaviour {

	//Variaveis padroes para os anuncios
	public static AdManager instance;
	/// <summary>
	/// Records which network was asked to show last; it is only written here.
	/// </summary>
	private string lastShow;

	#region Global Variaveis
	//AdColony
	private AdColony.InterstitialAd _ad;
	string adColony_AppID = "YOUR_ADCOLONY_APP_ID";
	string adColony_ZoneID = "YOUR_ADCOLONY_ZONE_ID";
	
	//Admob
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";
	#endregion


	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		InitializeAds ();
	}


	//Inicializa os anuncios da AdColony e AdMob
	private void InitializeAds()
	{
		//AdColony
		AdColony.Ads.Configure (adColony_AppID, null, new string[] { adColony_ZoneID });
		// The handler keeps the latest AdColony interstitial; _ad is never cleared after showing,
		// so a used ad stays non-null.
		AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad) => {_ad = ad;};

		//AdMob
		interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);
		// Requests are tagged as child-directed, and LoadAds builds the same request, so both
		// loads stay consistent.
		AdRequest request1 = new AdRequest.Builder ().TagForChildDirectedTreatment(true).Build();
		interstitial.LoadAd (request1);
	}


	//Carrega o anuncio da AdColony e AdMob
	void LoadAds()
	{
		// AdColony
		AdColony.Ads.RequestInterstitialAd (adColony_ZoneID, null);

		//AdMob
		interstitial.Destroy ();
		interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);
		// On every reload the previous AdMob interstitial is destroyed and a new one replaces it.
		AdRequest request1 = new AdRequest.Builder ().TagForChildDirectedTreatment(true).Build();
		interstitial.LoadAd (request1);
	}


	//Recarrega o anuncio da AdColony e AdMob
	IEnumerator ReloadAds()
	{
		// Reloads wait 10 seconds after a show attempt, so two ads asked for within that window
		// see the previous load state.
		yield return new WaitForSeconds (10.0f);
		LoadAds ();
	}


	//Sempre com prioridade 1° UnityAds, 2° AdColony e 3° AdMob
	public void ShowInterstitialAd()
	{
		// Unity Ads comes first, then AdColony, then AdMob. If none is ready nothing is shown, but
		// a reload is still scheduled.
		if (Advertisement.IsReady())
		{
			lastShow = "UnityAds";
			Advertisement.Show();
		}
		else if (_ad != null)
		{
			lastShow = "AdColony";
			AdColony.Ads.ShowAd(_ad);
		}
		else if (interstitial.IsLoaded()) 
		{
			lastShow = "AdMob";
			interstitial.Show();
		}

		// Started by name, so a StopCoroutine("ReloadAds") could cancel it. Each call queues its
		// own reload.
		StartCoroutine ("ReloadAds");

	}
}
