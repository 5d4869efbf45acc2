// Stand-in for the Google Mobile Ads SDK, which can't be had here: a banner that loads no ad and
// shows nothing, and prints one line for each call so that a run shows what the game did with it.
using System;

namespace GoogleMobileAds.Api {

	public enum AdPosition { Bottom }

	public class AdSize {

		public static AdSize Banner = new AdSize ();
	}

	public class AdRequest {
	}

	public class BannerView {

		string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("Ad requested for " + adUnitId);
		}

		public void Show () {
			Console.WriteLine ("Ad banner shown");
		}

		public void Hide () {
			Console.WriteLine ("Ad banner hidden");
		}
	}
}
