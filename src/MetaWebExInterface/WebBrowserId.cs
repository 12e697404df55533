/*
 * String constants naming browsers. Any of them can serve as the id given to a WebBrowser, which
 * also uses it as the default name.
 */
namespace MetaWebEx
{
	internal class WebBrowserId
	{
		public WebBrowserId()
		{
		}

		public static readonly string Chrome = "Chrome";

		public static readonly string Firefox = "Firefox";

		public static readonly string InternetExplorer = "InternetExplorer";

		public static readonly string Edge = "Edge";

		public static readonly string MsEdge = "MsEdge";

		public static readonly string WebView2 = "WebView2";
	}
}
