// Stand-in for the UnbiasedTime plug-in (a clock the player cannot set back): here it reads the
// machine's clock.
using System;

public class UnbiasedTime
{
	private static UnbiasedTime s_pInstance;

	public static UnbiasedTime Instance
	{
		get
		{
			if (s_pInstance == null)
				s_pInstance = new UnbiasedTime();
			return s_pInstance;
		}
	}

	public DateTime Now()
	{
		return DateTime.Now;
	}
}
