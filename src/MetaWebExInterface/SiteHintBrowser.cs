/*
 * Parameter types: a launch URL, and an empty running-state holder.
 */
namespace MetaWebEx
{
	public class SiteHintBrowser
	{
		public class LaunchParams
		{
			public string Url { get; set; }
		}

		public class RunningParams
		{
		}
	}
}
