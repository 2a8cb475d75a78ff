// Stand-in for the maker's ad SDK: the kinds of ad the combiner shows.
public enum AD_TYPE
{
	BANNER,
	VIDEO,
}
