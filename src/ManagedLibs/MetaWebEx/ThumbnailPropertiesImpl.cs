/*
 * Fills thumbnail image properties, either from another instance or from explicit values, and
 * derives the buffer layout. Each row is padded to a multiple of four bytes, and the size is
 * stride times height.
 */
using System.Runtime.InteropServices;
using MetaWebEx;

internal class ThumbnailPropertiesImpl : ThumbnailProperties
{
	public ThumbnailPropertiesImpl()
	{
	}

	public void Init(ThumbnailProperties properties)
	{
		base.FourCC = properties.FourCC;
		base.Width = properties.Width;
		base.Height = properties.Height;
		base.BitsPerPixel = properties.BitsPerPixel;
		base.IsUpsideDown = properties.IsUpsideDown;
	}

	public void Init(uint fourCC, int width, int height, int bitsPerPixel, [MarshalAs(UnmanagedType.U1)] bool isUpsideDown)
	{
		base.FourCC = fourCC;
		base.Width = width;
		base.Height = height;
		base.BitsPerPixel = bitsPerPixel;
		base.IsUpsideDown = isUpsideDown;
	}

	public int GetStride()
	{
		// Example: width 5 at 24 bits gives 5*3+3 = 18, masked down to 16; fewer than 8 bits per
		// pixel gives a stride of 0.
		int stride = (base.Width * (base.BitsPerPixel / 8) + 3) & -4;
		return stride;
	}

	public int GetSize()
	{
		int size = this.GetStride() * base.Height;
		return size;
	}
}
