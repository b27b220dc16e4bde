using UnityEngine;
using GoogleMobileAds.Api;
using System;

[System.Serializable]
public class Advertisement : MonoBehaviour {

	private BannerView bannerView;
	private string adUnitId;

	// Use this for initialization
	public virtual void Start () {
		this.adUnitId = "ca-app-pub-0000000000000000/0000000000";
		RequestAndShowNewBannerAd ();
	}

	public virtual void RequestAndShowNewBannerAd() {
		// Builds a fresh banner each call; calling again destroys the previous banner first.
		if (bannerView != null) { bannerView.Destroy(); }
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public virtual void HideBannerAd() {
		// Assumes Start already created the banner, so calling this before Start fails.
		bannerView.Hide();
	}

	public virtual void OnDestroy() {
		bannerView.Hide();
		bannerView.Destroy();
	}
}
