// Stand-ins for the ad and billing services behind the objects "Ad" and "IAP" (outside services,
// not rebuilt). Ads keeps and logs what would be cached and shown. Billing answers unpaid: the
// purchase is refused and nothing changes, unless a test's own call sets paid; then it delivers
// the pills, which Clock reads.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public bool adCached, bannerShown, adShown;

	void cacheAd()
	{
		adCached = true;
		Debug.Log("Ad: interstitial cached");
	}

	void showBanner()
	{
		bannerShown = true;
		Debug.Log("Ad: banner shown");
	}

	void hideBanner()
	{
		bannerShown = false;
		Debug.Log("Ad: banner hidden");
	}

	void showAd()
	{
		adShown = true;
		Debug.Log("Ad: interstitial shown");
	}
}

public class Billing : MonoBehaviour
{
	public bool paid;

	void buyPills()
	{
		if(!paid)
		{
			Debug.Log("IAP: sleeping pills refused, not paid");
			return;
		}
		PlayerPrefs.SetInt("sleepingPills", 1);
		Debug.Log("IAP: sleeping pills delivered");
	}
}
