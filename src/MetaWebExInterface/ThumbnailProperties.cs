/*
 * A thumbnail's format code, pixel size, bit depth and row order.
 */
namespace MetaWebEx
{
	public class ThumbnailProperties
	{
		public uint FourCC { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public int BitsPerPixel { get; set; }

		public bool IsUpsideDown { get; set; }
	}
}
