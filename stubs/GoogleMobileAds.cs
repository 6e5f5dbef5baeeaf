// Stand-in for the Google Mobile Ads plugin: the types that the game's files name, and the
// rewarded video that the second chance shows, which plays nothing and reports the reward at once.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {}

	public class CustomNativeEventArgs : EventArgs {}

	public class Reward : EventArgs {}

	public class RewardBasedVideoAd {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		bool loaded;

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = true;
		}

		public void Show ()
		{
			if (loaded) {
				loaded = false;
				Console.WriteLine ("ad: rewarded video shown");
				if (OnAdRewarded != null) {
					OnAdRewarded (this, new Reward ());
				}
			}
		}
	}
}
