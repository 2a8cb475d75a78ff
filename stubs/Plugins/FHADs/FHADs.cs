// Stand-in for the maker's ad SDK: FHADs, which owns the ad combiner.
public class FHADs : Singleton<FHADs>
{
	public FHAdCombine m_AdCombine = new FHAdCombine();
}
