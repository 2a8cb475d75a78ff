// Stand-in for the maker's ad SDK: where an ad is placed (a band banner, a full-screen
// interstitial, a middle-of-screen ad).
public enum ADMOB_TYPE
{
	BAND,
	FULL,
	MIDDLE,
}
