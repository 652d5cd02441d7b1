using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAd : MonoBehaviour
{
	// Shows the rewarded video only when it is ready, and says whether it started.
	public bool PlayUnityVideoAd()
	{
		if (!Advertisement.IsReady("rewardedVideo"))
			return false;
		Advertisement.Show("rewardedVideo");
		return true;
	}

	public void ShowUnityInterstitial()
	{
		if (Advertisement.IsReady("video"))
			Advertisement.Show("video");
	}
}
