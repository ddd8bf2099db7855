// Stand-in for the Google Mobile Ads plug-in's types that its client interfaces name; nothing in the
// game shows ads.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
