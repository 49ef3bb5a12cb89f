using System.Drawing;
using System.Drawing.Imaging;

namespace ComputerVision
{
	/// <summary>
	/// Wrapper class for a Bitmap image. Provides access to individual pixels.
	/// Uses unsafe operations to perform fast access.
	/// </summary>
	public class FastImage
	{
		#region Private etc

		//a PixelData stores the RGB data for one pixel
		private struct PixelData
		{
			/// <summary>
			/// Three one-byte fields with no padding make this struct 3 bytes, so adding col to a
			/// PixelData pointer moves 3 bytes per column, matching 24-bit pixels.
			/// </summary>
			public byte blue;
			public byte green;
			public byte red;
		}

		//here are the variables that we use during our image-related methods
		private Rectangle rectangle;	//bounding rectangle
		private Point size;				//size of the image
		public int Height = 0;			//height
		public int Width = 0;				//width

		//this is the actual image displayed
		private Bitmap image = null;		//the actual image		
		private BitmapData bitmapData = null;	//loaded in memory version
		private int currentBitmapWidth = 0;		//width of the displayed image

		#endregion

		public FastImage(Bitmap bitmap)
		{
			//constructor. Store a local reference and set up various attributes
			image = bitmap;

			Width = image.Width;
			Height = image.Height;

			size = new Point(image.Size);

			currentBitmapWidth = size.X;
		}

		public void Lock()
		{
			//lock the bitmap into memory so we get FASTER access to the pixels
			rectangle = new Rectangle(0, 0, image.Width, image.Height);

			// Rows in the locked buffer are padded to a multiple of 4 bytes, so row offsets must
			// use Stride, not Width*3. For example, width 5 gives 15 bytes of pixels but a stride
			// of 16.
			bitmapData = image.LockBits(
					rectangle,
					ImageLockMode.ReadWrite,
					PixelFormat.Format24bppRgb);
		}

		/// <summary>
		/// Call only after Lock, once per Lock. Until then the bitmap cannot be drawn or passed on
		/// normally.
		/// </summary>
		public void Unlock()
		{
			//unlock it so we can do standard operation (e.g. setting and displaying the image)
			image.UnlockBits(bitmapData);
		}

		/// <summary>
		/// Valid only between Lock and Unlock. Nothing checks bounds, so col must be 0..Width-1 and
		/// row 0..Height-1.
		/// </summary>
		public unsafe Color GetPixel(int col, int row)
		{
			/*
				get pixel from the locked bitmap. Note the unsafe bit. Why is this code unsafe? 
				The answer is because we are doing direct pointer access. It is possible 
				that we could reference an area of memory that does not belong to us but that
				is the risk we take, because that way we get faster access.
			 */

			//get pointer to the pixel (x,y) multiply y by the row stride because the bitmap is a 1D representation of a 2D array
			PixelData* p = (PixelData*)((byte*)bitmapData.Scan0 + (row * bitmapData.Stride)) + col; //pointer arithmetic here.

			return Color.FromArgb(p->red, p->green, p->blue);
		}

		/// <summary>
		/// The same Lock and bounds rules as GetPixel apply. Writes reach the bitmap once Unlock is
		/// called.
		/// </summary>
		public unsafe void SetPixel(int col, int row, Color c)
		{
			//get pointer to the pixel (x,y) multiply y by the row stride because the bitmap is a 1D representation of a 2D array
			PixelData* p = (PixelData*)((byte*)bitmapData.Scan0 + (row * bitmapData.Stride)) + col; //pointer arithmetic here.
			p->red = c.R;
			p->green = c.G;
			p->blue = c.B;
		}

		public Bitmap GetBitMap()
		{
			//returns a reference to the bitmap
			return image;
		}
	}
}
