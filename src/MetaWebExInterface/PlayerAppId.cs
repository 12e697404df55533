/*
 * Holds the ids of three player apps as static read-only strings.
 */
namespace MetaWebEx
{
	internal class PlayerAppId
	{
		public PlayerAppId()
		{
		}

		public static readonly string Spotify = "Spotify";

		public static readonly string Tidal = "Tidal";

		public static readonly string Pandora = "Pandora";
	}
}
