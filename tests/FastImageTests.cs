using System.Drawing;
using ComputerVision;
using Xunit;

public class FastImageTests
{
	// Width 5 pads each locked row (15 bytes of pixels, stride 16); (4, 1) is past the first row
	// and in the last column, and its red, green and blue all differ.
	static readonly Color Colour = Color.FromArgb(200, 10, 30);

	[Fact]
	public void GetPixelReadsTheBitmapsColours()
	{
		var bitmap = new Bitmap(5, 2);
		bitmap.SetPixel(4, 1, Colour);
		var image = new FastImage(bitmap);

		image.Lock();
		Color read = image.GetPixel(4, 1);
		image.Unlock();

		Assert.Equal(Colour.ToArgb(), read.ToArgb());
	}

	[Fact]
	public void SetPixelReachesTheBitmapAfterUnlock()
	{
		var image = new FastImage(new Bitmap(5, 2));

		image.Lock();
		image.SetPixel(4, 1, Colour);
		image.Unlock();

		Assert.Equal(Colour.ToArgb(), image.GetBitMap().GetPixel(4, 1).ToArgb());
	}
}
