using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalbeTo.Imaging
{
	/// <summary>
	/// Static helpers for fitting, cropping, tinting, recolouring and converting bitmaps, and for
	/// mapping colours to palette indexes.
	/// </summary>
	public class ImageHelper
	{
		/// <summary>
		/// Cache of colour-to-index lookups, one inner map per palette object, shared by every
		/// caller and filled by GetPaletteIndex.
		/// </summary>
		private static Dictionary<ColorPalette, Dictionary<Color, byte>> colorPaletteMap = new Dictionary<ColorPalette, Dictionary<Color, byte>>();

		const string MIME_JPEG = "image/jpeg";
		const string MIME_PJPEG = "image/pjpeg"; // MIME extension for progressive jpeg
		const string MIME_GIF = "image/gif";
		const string MIME_BMP = "image/bmp";
		const string MIME_TIFF = "image/tiff";
		const string MIME_PNG = "image/x-png";

		/// <summary>
		/// Returns where an image of originalArea should be drawn inside targetArea, keeping its
		/// aspect ratio and centring it. Images smaller in both dimensions keep their size; all
		/// others are scaled to touch two opposite edges.
		/// </summary>
		public static Rectangle ScaleToFit(Size originalArea, Size targetArea)
		{
			Rectangle rect;

			// If the image is smaller than the target area
			// just center it.  This ensures the image always looks the right
			// size.
			if (originalArea.Width < targetArea.Width &&
				originalArea.Height < targetArea.Height)
			{
				rect = new Rectangle(0, 0, originalArea.Width, originalArea.Height);
				// Centres without scaling. For example, 50x20 in 100x100 is offset by (25, 40).
				rect.Offset((targetArea.Width - rect.Width) / 2,
							(targetArea.Height - rect.Height) / 2);
				return rect;
			}

			// Otherwise we need to scale the image down
			rect = new Rectangle(0, 0, targetArea.Width, targetArea.Height);

			// Compare image aspect ratios using cross products, i.e. in 'a/b'
			// a will be replaced by boundingRectangle.Height, b by bitmap.Width and so on ...
			// N.B. No division involved, there's risk of dividing by zero if we did,
			// Multiply is faster anyway .. :-)
			if (rect.Height * originalArea.Width >
				rect.Width * originalArea.Height)
			{
				// Image is 'taller' than the rect, so we should scale
				// it so that the widths match, and the correctly scaled
				// height (our result) will be <= the boundary height.
				rect.Height = rect.Width * originalArea.Height /
							 originalArea.Width;
				// For example, 200x100 into 100x100: 100*200 > 100*100, so height = 100*100/200 =
				// 50 and Y = (100-50)/2 = 25.
				rect.Y += (targetArea.Height - rect.Height) / 2;
			}
			else
			{
				// Otherwise the image is 'wider' or as wide as the 
				// destination rect, so we need to match the heights instead
				// and the width should be scaled proportionately.

				rect.Width = rect.Height * originalArea.Width /
							originalArea.Height;
				rect.X += (targetArea.Width - rect.Width) / 2;
			}
			return rect;
		}

		/// <summary>
		/// Builds attributes that scale only the alpha channel by opacity (0 is fully transparent,
		/// 1 unchanged) when drawing bitmaps.
		/// </summary>
		public static ImageAttributes GetTransparencyAttributes(float opacity)
		{
			float[][] colorMatrixElements = { new float[]{1,  0,  0,  0, 0},
											new float[]{0,  1,  0,  0, 0},
											new float[]{0,  0,  1,  0, 0},
											new float[]{0,  0,  0,  opacity, 0},
											new float[]{0,  0,  0,  0, 1}};

			ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);

			ImageAttributes imgAttributes = new ImageAttributes();

			imgAttributes.SetColorMatrix(colorMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			return imgAttributes;
		}

		/// <summary>
		/// Performs a non-destructive crop on the provided bitmap using the specified rectangle.  
		/// Returns a new bitmap object.
		/// </summary>
		/// <param name="inputBmp">the bitmap to crop</param>
		/// <param name="cropRectangle">
		/// the rectangle defining the boundaries of the new bitmap 
		/// in coordinates relative to the input bitmap.
		/// </param>
		/// <returns>
		/// A new bitmap.
		/// </returns>
		public static Bitmap CropBitmap(Bitmap inputBmp, Rectangle cropRectangle)
		{
			Bitmap croppedBitmap;

			// Using the Bitmap.Clone() method changes the pixel format to 32bpp regardless of the source,
			// so instead we create a new, empty image and 'blit' the relevant pixels into it. A source
			// with alpha keeps it; any other source gets 24bpp RGB.
			croppedBitmap = new Bitmap(cropRectangle.Width, cropRectangle.Height, Image.IsAlphaPixelFormat(inputBmp.PixelFormat) ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);

			Graphics newBmpGraphics = Graphics.FromImage(croppedBitmap);

			newBmpGraphics.DrawImage(inputBmp,
				new Rectangle(0, 0, cropRectangle.Width, cropRectangle.Height),
				cropRectangle,
			GraphicsUnit.Pixel);
		
			// The Graphics must be released before the bitmap is handed out, or it keeps holding
			// the GDI+ handle.
			newBmpGraphics.Dispose();

			// Return a reference to the new bitmap
			return croppedBitmap;
		}

		/// <summary>
		/// Adds red, green and blue offsets to every pixel in place, clamping each channel to
		/// 0..255. Offsets outside -255..255, all-zero offsets and formats other than 24bpp RGB or
		/// 32bpp ARGB leave the image unchanged.
		/// </summary>
		public unsafe static void Color(Bitmap b, int red, int green,
										int blue, params Color[] skipColors)
		{
			if ((red < -255 || red > 255) ||
				(green < -255 || green > 255) ||
				(blue < -255 || blue > 255)) return; //perform argument checking ...

			//return early if zero, no effect on image ...
			if (red == 0 && blue == 0 && green == 0) return;

			if (b.PixelFormat != PixelFormat.Format24bppRgb &&
				b.PixelFormat != PixelFormat.Format32bppArgb)
			{
				//If not 24 or 32 bpp, return ...
				return;

			}

			// Pixels are stored as B, G, R, with A as a fourth byte only in 32bpp, hence p[2] is
			// red and p[0] blue.
			int bpp = b.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;

			BitmapData bData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, b.PixelFormat);
			try
			{
				int stride = bData.Stride;
				IntPtr scan0 = bData.Scan0;

				//cast IntPtr to a byte* pointer so we can use indexer ...
				byte* p = (byte*)(void*)scan0;

				// Rows are padded to the stride, so the padding bytes are skipped after each row.
				// For example, width 5 at 24bpp uses 15 bytes of a 16-byte stride, giving an
				// offset of 1.
				int nOffset = stride - b.Width * bpp;
				int nNewPixel = 0;
				bool skip = false;
				for (int yy = 0; yy < b.Height; ++yy)
				{
					for (int xx = 0; xx < b.Width; ++xx)
					{
						skip = false;
						// Fully transparent pixels are never tinted.
						if (4 == bpp && 0 == p[3])
						{
							skip = true;
						}

						if (!skip && skipColors.Length > 0)
						{
							for (int i = 0; i < skipColors.Length; i++)
							{
								// In 24bpp the alpha of a skip colour is ignored, because the
								// pixel has no alpha byte.
								if (p[2] == skipColors[i].R && p[1] == skipColors[i].G && p[0] == skipColors[i].B && (3 == bpp || p[3] == skipColors[i].A))
								{
									skip = true;
									break;
								}
							}
						}

						if (!skip)
						{
							// do the red ...
							nNewPixel = p[2] + red;
							nNewPixel = Math.Max(nNewPixel, 0);
							// For example, red 230 with offset +40 gives 270, stored as 255.
							p[2] = (byte)Math.Min(255, nNewPixel);

							// do the green ...
							nNewPixel = p[1] + green;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[1] = (byte)Math.Min(255, nNewPixel);

							// do the blue ...
							nNewPixel = p[0] + blue;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[0] = (byte)Math.Min(255, nNewPixel);
						}

						p += bpp;
					}
					p += nOffset;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			finally
			{
				// Runs even after a logged exception, so the bitmap is always unlocked.
				b.UnlockBits(bData);
			}
		}

		/// <summary>
		/// As the other overload, but also shifts alpha, and skips pixels whose alpha is 0 or below
		/// alphaThreshold. For a 24bpp image, alpha and alphaThreshold are ignored and the RGB-only
		/// overload is used.
		/// </summary>
		unsafe public static void Color(Bitmap b, int red, int green,
										int blue, int alpha, int alphaThreshold, params Color[] skipColors)
		{
			if ((red < -255 || red > 255) ||
				(green < -255 || green > 255) ||
				(blue < -255 || blue > 255) ||
				(alpha < -255 || alpha > 255)) return; //perform argument checking ...

			//return early if zero, no effect on image ...
			if (red == 0 && blue == 0 && green == 0 && alpha == 0) return;

			if (b.PixelFormat != PixelFormat.Format24bppRgb &&
				b.PixelFormat != PixelFormat.Format32bppArgb)
			{
				//If not 24 or 32 bpp, return ...
				return;

			}
			//No Alpha detected so to the old work
			if (b.PixelFormat == PixelFormat.Format24bppRgb)
			{
				Color(b, red, green, blue, skipColors);
				return;
			}

			int bpp = 4;

			BitmapData bData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, b.PixelFormat);
			try
			{
				int stride = bData.Stride;
				IntPtr scan0 = bData.Scan0;

				//cast IntPtr to a byte* pointer so we can use indexer ...
				byte* p = (byte*)(void*)scan0;

				int nOffset = stride - b.Width * bpp;
				int nNewPixel = 0;
				bool skip = false;
				for (int yy = 0; yy < b.Height; ++yy)
				{
					for (int xx = 0; xx < b.Width; ++xx)
					{
						skip = false;
						if (0 == p[3] || p[3] < alphaThreshold)
						{
							skip = true;
						}

						if (!skip && skipColors.Length > 0)
						{
							for (int i = 0; i < skipColors.Length; i++)
							{
								if (p[2] == skipColors[i].R && p[1] == skipColors[i].G && p[0] == skipColors[i].B && p[3] == skipColors[i].A)
								{
									skip = true;
									break;
								}
							}
						}

						if (!skip)
						{
							// do the alpha ...
							nNewPixel = p[3] + alpha;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[3] = (byte)Math.Min(255, nNewPixel);

							// do the red ...
							nNewPixel = p[2] + red;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[2] = (byte)Math.Min(255, nNewPixel);

							// do the green ...
							nNewPixel = p[1] + green;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[1] = (byte)Math.Min(255, nNewPixel);

							// do the blue ...
							nNewPixel = p[0] + blue;
							nNewPixel = Math.Max(nNewPixel, 0);
							p[0] = (byte)Math.Min(255, nNewPixel);
						}

						p += bpp;
					}
					p += nOffset;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			finally
			{
				b.UnlockBits(bData);
			}
		}

		/// <summary>
		/// Throws ArgumentException for any format other than JPEG, GIF, BMP, TIFF or PNG.
		/// </summary>
		public static string MimeTypeFromImageFormat(ImageFormat format)
		{
			if (format.Equals(ImageFormat.Jpeg))
			{
				return MIME_JPEG;
			}
			else if (format.Equals(ImageFormat.Gif))
			{
				return MIME_GIF;
			}
			else if (format.Equals(ImageFormat.Bmp))
			{
				return MIME_BMP;
			}
			// Extras
			else if (format.Equals(ImageFormat.Tiff))
			{
				return MIME_TIFF;
			}
			else if (format.Equals(ImageFormat.Png))
			{
				return MIME_PNG;
			}
			else
			{
				throw new ArgumentException("Unsupported  image format '" + format + "'", "format");
			}
		}

		public static ImageFormat ImageFormatFromMimeType(string mimeType)
		{
			switch (mimeType)
			{
				case MIME_JPEG:
				// Both JPEG types map to JPEG, so the round trip from format to MIME type and back
				// is not symmetric.
				case MIME_PJPEG: // MIME extension for progressive jpeg
					return ImageFormat.Jpeg;
				case MIME_GIF:
					return ImageFormat.Gif;
				case MIME_BMP:
					return ImageFormat.Bmp;
				case MIME_TIFF:
					return ImageFormat.Tiff;
				case MIME_PNG:
					return ImageFormat.Png;
				default:
					throw new ArgumentException("Unsupported  MIME type '" + mimeType + "'", "mimeType");
			}
		}

		/// <summary>
		/// Re-encodes the bitmap as JPEG at the given quality. A quality of -1 on a bitmap that is
		/// already JPEG returns a clone instead.
		/// </summary>
		public static Bitmap ConvertBitmapToJpeg(Bitmap inputBmp, int quality)
		{
			if ((inputBmp.RawFormat.Equals(ImageFormat.Jpeg)) && (quality == -1))
			{
				return (Bitmap)inputBmp.Clone();
			}

			// The stream is not disposed, because the returned Bitmap reads from it for its whole
			// lifetime.
			System.IO.Stream outputStream = new System.IO.MemoryStream();

			ImageCodecInfo JpegCodecInfo = FindCodecForType(ImageHelper.MimeTypeFromImageFormat(ImageFormat.Jpeg));

			if (JpegCodecInfo == null)
			{
				throw new ArgumentException("The requested format " + ImageHelper.MimeTypeFromImageFormat(ImageFormat.Jpeg) + " does not have an available codec installed",
					"destFormat");
			}

			// Set the Quality parameter container
			EncoderParameters codecParameters = new EncoderParameters(1);
			EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
			codecParameters.Param[0] = qualityParam;

			inputBmp.Save(outputStream, JpegCodecInfo, codecParameters);

			return new Bitmap(outputStream);
		}

		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null if none
		/// does.
		/// </summary>
		private static ImageCodecInfo FindCodecForType(string mimeType)
		{
			ImageCodecInfo[] Codecs = ImageCodecInfo.GetImageEncoders();
			for (int k = 0; k < Codecs.GetLength(0); k++)
			{
				if (Codecs[k].MimeType == mimeType)
				{
					return Codecs[k];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the exact palette index of a colour, caching the result per palette instance. A
		/// colour not in the palette maps to index 0, and that 0 is cached too.
		/// </summary>
		public static Byte GetPaletteIndex(Color inputColor, ColorPalette inputPalette)
		{
			if (!colorPaletteMap.ContainsKey(inputPalette))
			{
				colorPaletteMap.Add(inputPalette, new Dictionary<Color, byte>());
			}

			if (colorPaletteMap[inputPalette].ContainsKey(inputColor))
			{
				return colorPaletteMap[inputPalette][inputColor];
			}
			else
			{
				int search = Array.IndexOf<Color>(inputPalette.Entries, inputColor);
				if (search == -1)
				{
					search = 0;
				}
				// Indexes above 255 wrap when cast to byte.
				colorPaletteMap[inputPalette].Add(inputColor, (byte)search);
				return (byte)search;
			}
		}

		/// <summary>
		/// Returns the index of the nearest palette entry to the specified color 
		/// (using Euclidean distance).
		/// </summary>
		/// <param name="paletteEntries">an array representing the colors inside a palette</param>
		/// <param name="colorToFind">pointer to a structure containing the color values to compare against</param>
		/// <returns></returns>
		unsafe public static Byte GetNearestPaletteIndex(Color[] paletteEntries, WindowsStructs.Color32* colorToFind)
		{
			// The largest possible distance is 3 * 255 * 255 = 195075, so the int start value is
			// always beaten by the first entry.
			int bestDistance = 0x7fffffff;
			int red = colorToFind->Red;
			int green = colorToFind->Green;
			int blue = colorToFind->Blue;
			byte nearestIndex = 0;

			for (int i = 0; i < paletteEntries.Length; i++)
			{
				Color entry = paletteEntries[i];
				int redDiff = entry.R - red;
				int greenDiff = entry.G - green;
				int blueDiff = entry.B - blue;
				int distance = ((redDiff * redDiff) + (greenDiff * greenDiff)) + (blueDiff * blueDiff);
				// Strict less-than means ties go to the lowest index. An empty palette returns 0.
				if (distance < bestDistance)
				{
					nearestIndex = (byte)i;
					bestDistance = distance;
					// An exact match cannot be improved, so the search stops early.
					if (0 == distance)
					{
						break;
					}
				}
			}
			return nearestIndex;
		}

		/// <summary>
		/// Returns the index of the nearest palette entry to the specified color 
		/// (using Euclidean distance).
		/// </summary>
		/// <param name="paletteEntries">an array representing the colors inside a palette</param>
		/// <param name="colorToFind">a structure containing the color values to compare against</param>
		/// <returns></returns>
		public static Byte GetNearestPaletteIndex(Color[] paletteEntries, Color colorToFind)
		{
			int bestDistance = 0x7fffffff;
			int red = colorToFind.R;
			int green = colorToFind.G;
			int blue = colorToFind.B;
			byte nearestIndex = 0;

			for (int i = 0; i < paletteEntries.Length; i++)
			{
				Color entry = paletteEntries[i];
				int redDiff = entry.R - red;
				int greenDiff = entry.G - green;
				int blueDiff = entry.B - blue;
				int distance = ((redDiff * redDiff) + (greenDiff * greenDiff)) + (blueDiff * blueDiff);
				if (distance < bestDistance)
				{
					nearestIndex = (byte)i;
					bestDistance = distance;
					if (0 == distance)
					{
						break;
					}
				}
			}
			return nearestIndex;
		}
	}
}
