// Stand-in for the title screens' ad banner: no ad service here, so there is no banner to take down.
public class TitleBanner
{
	public static void DestroyBanner ()
	{
	}
}
