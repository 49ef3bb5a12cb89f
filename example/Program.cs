using System;
using System.Drawing;
using System.Drawing.Imaging;
using ComputerVision;

// Inverts every pixel of IN and saves the result to OUT as PNG: Example.exe IN.png OUT.png
class Program
{
	static void Main(string[] args)
	{
		var image = new FastImage(new Bitmap(args[0]));
		Console.WriteLine("{0} x {1}", image.Width, image.Height);

		image.Lock();
		for (int row = 0; row < image.Height; row++)
			for (int col = 0; col < image.Width; col++)
			{
				Color c = image.GetPixel(col, row);
				image.SetPixel(col, row, Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B));
			}
		image.Unlock();

		image.GetBitMap().Save(args[1], ImageFormat.Png);
	}
}
