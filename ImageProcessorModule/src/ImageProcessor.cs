/*
 * Detects faces on an image and derives a crop frame around one of them from persisted settings.
 * It renders the result through sharpening, cropping, gamma and brightness/contrast lookup tables,
 * optional resizing and a rounded-corner frame. Initialize runs detection on a copy at most 300
 * pixels wide, scales the rectangles back to full size, loads settings and only then computes
 * CropRectangle. Every render rebuilds sharpedImage from realImage or previewImage, so
 * ApplySharpness must run before ApplyCrop. ProcessImage may show a dialog first, then overwrites
 * the source file and calls RestoreTags on tagsContainer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.CvEnum;
using System.Windows.Forms;
using Mars.Common.Tools;

namespace ImageProcessorModule
{
	/// <summary>
	/// Owns realImage, previewImage and sharpedImage and releases them in Dispose.
	/// </summary>
	public class ImageProcessor : IDisposable
	{
		readonly ExifTagsContainer tagsContainer = new ExifTagsContainer();
		/// <summary>
		/// Face detection runs on a copy scaled down to this width, which keeps the Haar search
		/// cheap on large photos.
		/// </summary>
		private const int MaxImageWidth = 300;
		/// <summary>
		/// Wider images get a separate preview copy scaled to this width; narrower ones reuse
		/// realImage.
		/// </summary>
		private const int MaxPreviewImageWidth = 1000;
		private Image<Bgr, byte> realImage;
		private Image<Bgr, byte> previewImage;
		private Image<Bgr, byte> sharpedImage;
		Rectangle faceRectangle = Rectangle.Empty;
		List<Rectangle> faces;
		readonly string imageName;
		readonly ImageFormat imageFormat;
		private bool notFit = false;

		public static FaceDetectorConfiguration GlobalFaceDetectionConf = new FaceDetectorConfiguration();

		/// <summary>
		/// Sets the defaults both public constructors share: no crop yet, result Save and Manual
		/// mode.
		/// </summary>
		private ImageProcessor()
		{
			CropRectangle = Rectangle.Empty;
			ProcessingResult = ImageProcessorResult.Save;
			Mode = ImageProcessorMode.Manual;
		}

		public ImageProcessor(string imageFileName)
			: this()
		{
			imageName = imageFileName;
			using (var bitmap = new Bitmap(imageFileName))
			{
				// The format is read while the bitmap is still open, so ProcessImage can later
				// save in the same format.
				imageFormat = bitmap.RawFormat;
				Initialize(bitmap);
			}
			// Only the file constructor loads tags; the Bitmap constructors leave imageName null.
			PreserveTags();
		}

		public ImageProcessor(Bitmap image)
			: this(image, Rectangle.Empty)
		{
		}

		public ImageProcessor(Bitmap image, Rectangle defaultFaceRectangle)
			: this()
		{
			DefaultFaceRectangle = defaultFaceRectangle;
			Initialize(image);
		}

		void Initialize(Bitmap image)
		{
			// This neutral gamma is replaced when LoadSettings runs at the end of Initialize.
			Gamma = 1f;

			realImage = new Image<Bgr, Byte>(image);
			var resizedImage = realImage.Clone();
			bool resized = false;
			if (realImage.Width > MaxImageWidth)
			{
				var ratio = (float)MaxImageWidth / realImage.Width;
				resizedImage.Dispose();
				resizedImage = realImage.Resize(ratio, INTER.CV_INTER_LINEAR);
				resized = true;
			}
			if (realImage.Width > MaxPreviewImageWidth)
			{
				var ratio = (float)MaxPreviewImageWidth / realImage.Width;
				previewImage = realImage.Resize(ratio, INTER.CV_INTER_LINEAR);
			}
			else
			{
				// Without a resize, the preview shares the same image object as realImage, so
				// Dispose does not dispose it separately.
				previewImage = realImage;
			}
			// RawRectangles refers to the same list object, so the translation loop below also
			// rescales it to full-image coordinates.
			faces = FindFaces(resizedImage);
			RawRectangles = faces;
			int topIndex = 0;
			faceRectangle = Rectangle.Empty;
			if (faces.Count > 0)
			{
				// Picks the face with the smallest Y, the one highest in the image.
				for (var i = 0; i < faces.Count; i++)
				{
					if (faces[i].Y < faces[topIndex].Y)
						topIndex = i;
				}
				// Descends into detections nested inside the top face and keeps the innermost one
				// found.
				faceRectangle = GetDeepestRectangle(faces.ToArray(), faces[topIndex]);
				// If the image was not resized, both sizes are equal and translation would not
				// change the rectangle.
				if (resized)
					faceRectangle = TranslateRectangle(resizedImage.Size, realImage.Size, faceRectangle);
			}
			else
			{
				ProcessingResult = ImageProcessorResult.FaceNotFound;
			}

			if (faceRectangle == Rectangle.Empty)
			{
				if (DefaultFaceRectangle == Rectangle.Empty)
				{
					faceRectangle = new Rectangle(0, 0, realImage.Width, realImage.Height);
					// Inflate shrinks each side by width/2.5 and height/2.5; a 1000x800 image
					// gives a box at (400,320) sized 200x160, and the next line makes it 200x200.
					faceRectangle.Inflate(-(int)(realImage.Width / 2.5f), -(int)(realImage.Height / 2.5f));
					faceRectangle.Height = faceRectangle.Width;
				}
				else
				{
					faceRectangle = DefaultFaceRectangle;
				}
			}

			for (var i = 0; i < faces.Count; i++)
			{
				faces[i] = TranslateRectangle(resizedImage.Size, realImage.Size, faces[i]);
			}
			resizedImage.Dispose();

			LoadSettings();
			CropRectangle = GetCropRectangle();
			// FaceNotFound takes precedence over FrameNotFit; NotFit is set by the
			// GetCropRectangle call just above.
			if (NotFit && ProcessingResult != ImageProcessorResult.FaceNotFound)
			{
				ProcessingResult = ImageProcessorResult.FrameNotFit;
			}
		}

		void PreserveTags()
		{
			tagsContainer.LoadTags(imageName);
		}

		void RestoreTags()
		{
			tagsContainer.RestoreTags();
		}

		/// <summary>
		/// Recurses into any rectangle that the current one contains; the last nested branch
		/// visited wins when several exist.
		/// </summary>
		static Rectangle GetDeepestRectangle(IEnumerable<Rectangle> rects, Rectangle rectangle)
		{
			Rectangle minRect = rectangle;
			foreach (var item in rects)
			{
				if (item == rectangle)
					continue;
				if (rectangle.Contains(item))
				{
					minRect = GetDeepestRectangle(rects, item);
				}
			}
			return minRect;
		}

		public Rectangle DefaultFaceRectangle { get; set; }

		#region IDisposable Members

		public void Dispose()
		{
			if (realImage != null)
				realImage.Dispose();
			// Skips previewImage when it is the same object as realImage, so that object is
			// disposed only once.
			if (previewImage != null && previewImage != realImage)
				previewImage.Dispose();
			if (sharpedImage != null)
				sharpedImage.Dispose();
		}

		#endregion

		public bool SkipButtonEnabled { get; set; }
		/// <summary>
		/// Starts with an empty handler so the delegate is never null. ProcessImage hands the form
		/// the delegate as it stands at that moment, so handlers added later are not seen.
		/// </summary>
		event EventHandler<ImageProcessorEventArgs> SetAsDefaultPressed = new EventHandler<ImageProcessorEventArgs>((s, e) => { });

		public Rectangle FaceRectangle
		{
			get
			{
				return faceRectangle;
			}
			set
			{
				faceRectangle = value;
				// Changing the face recomputes CropRectangle and NotFit, but ProcessingResult
				// keeps its earlier value.
				CropRectangle = GetCropRectangle();
			}
		}

		public Rectangle CropRectangle { get; set; }

		public bool NotFit
		{
			get
			{
				return notFit;
			}
		}

		public ImageProcessorResult ProcessingResult { get; set; }

		public ImageProcessorMode Mode { get; set; }

		/// <summary>
		/// Each read builds a new full-size image, which the caller owns and must dispose.
		/// </summary>
		public Image<Bgr, byte> ProcessedImage
		{
			get { return GetProcessedImage(false); }
		}

		public Bitmap CloneProcessedImage()
		{
			// The processed image is disposed on return, so the caller gets a cloned bitmap and
			// not the image's own bitmap.
			using (var img = ProcessedImage)
			{
				if (img == null)
				{
					return null;
				}
				var bitmap = img.Bitmap;
				if (bitmap == null)
				{
					return null;
				}
				return (Bitmap)bitmap.Clone();
			}
		}

		/// <summary>
		/// Same pipeline as ProcessedImage but on previewImage, with CropRectangle scaled to
		/// preview size.
		/// </summary>
		public Image<Bgr, byte> PreviewImage
		{
			get { return GetProcessedImage(true); }
		}

		public Image<Bgr, byte> RealImage
		{
			get { return realImage; }
		}

		public int Brightness { get; set; }
		public int Contrast { get; set; }
		public float Gamma { get; set; }
		public int Sharpness { get; set; }
		public int Zoom { get; set; }
		public int VerticalOffset { get; set; }
		public int HorizontalOffset { get; set; }
		public decimal WidthRatio { get; set; }
		public decimal HeightRatio { get; set; }
		public int FrameEffect { get; set; }
		public uint RoundedCornerRad { get; set; }
		public Color RoundedCornerBackground { get; set; }
		public bool ShowFaceRectangle { get; set; }
		public bool ShowFaceCenter { get; set; }
		public bool ApplyCropRectangle { get; set; }
		public bool ResizingEnabled { get; set; }
		public bool EnlargeEnabled { get; set; }
		public Size ResultSize { get; set; }
		public List<Rectangle> RawRectangles { get; set; }


		public static bool LockedMode { get; set; }

		public void SaveSettings()
		{
			Properties.Settings.Default.ApplyCropSettings = ApplyCropRectangle;
			Properties.Settings.Default.ZoomV2 = Zoom;
			Properties.Settings.Default.VerticalOffsetV2 = VerticalOffset;
			Properties.Settings.Default.HorizontalOffsetV2 = HorizontalOffset;
			Properties.Settings.Default.WidthRatio = WidthRatio;
			Properties.Settings.Default.HeightRatio = HeightRatio;
			Properties.Settings.Default.Brightness = Brightness;
			Properties.Settings.Default.Contrast = Contrast;
			Properties.Settings.Default.Gamma = Gamma;
			Properties.Settings.Default.Sharpness = Sharpness;
			Properties.Settings.Default.ResultSize = ResultSize;
			Properties.Settings.Default.ResizingEnabled = ResizingEnabled;
			Properties.Settings.Default.EnlargeEnabled = EnlargeEnabled;
			Properties.Settings.Default.FrameEffect = FrameEffect;
			Properties.Settings.Default.RoundedCornerRad = RoundedCornerRad;
			Properties.Settings.Default.RoundedCornerBackground = RoundedCornerBackground;
			Properties.Settings.Default.ShowFaceRectangle = ShowFaceRectangle;
			Properties.Settings.Default.ShowFaceCenter = ShowFaceCenter;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Reloads the defaults into the properties but does not recompute CropRectangle.
		/// </summary>
		public void ResetSettings()
		{
			Properties.Settings.Default.Reset();
			Properties.Settings.Default.Save();
			LoadSettings();
		}

		private void LoadSettings()
		{
			ApplyCropRectangle = Properties.Settings.Default.ApplyCropSettings;
			Zoom = Properties.Settings.Default.ZoomV2;
			VerticalOffset = Properties.Settings.Default.VerticalOffsetV2;
			HorizontalOffset = Properties.Settings.Default.HorizontalOffsetV2;
			WidthRatio = Properties.Settings.Default.WidthRatio;
			HeightRatio = Properties.Settings.Default.HeightRatio;
			Brightness = Properties.Settings.Default.Brightness;
			Contrast = Properties.Settings.Default.Contrast;
			Gamma = Properties.Settings.Default.Gamma;
			Sharpness = Properties.Settings.Default.Sharpness;
			ResizingEnabled = Properties.Settings.Default.ResizingEnabled;
			EnlargeEnabled = Properties.Settings.Default.EnlargeEnabled;
			ResultSize = Properties.Settings.Default.ResultSize;
			FrameEffect = Properties.Settings.Default.FrameEffect;
			RoundedCornerRad = Properties.Settings.Default.RoundedCornerRad;
			RoundedCornerBackground = Properties.Settings.Default.RoundedCornerBackground;
			ShowFaceRectangle = Properties.Settings.Default.ShowFaceRectangle;
			ShowFaceCenter = Properties.Settings.Default.ShowFaceCenter;
		}

		Image<Bgr, byte> GetProcessedImage(bool preview)
		{
			// Sharpening rebuilds sharpedImage from the source before ApplyCrop sets its ROI, so
			// Copy below takes only the cropped region.
			ApplySharpness(preview);
			ApplyCrop(preview);

			var lutBrAndCont = GetLutForBrightnessAndContrast();
			var lutGamma = GetLutForGamma();

			var newImage = sharpedImage.Copy();
			using (Matrix<byte> matrixGamma = new Matrix<byte>(lutGamma))
			{
				// Gamma is applied before brightness and contrast; each table is skipped when its
				// settings are neutral.
				if (Gamma != 1f) CvInvoke.cvLUT(newImage.Ptr, newImage.Ptr, matrixGamma.Ptr);
			}
			using (Matrix<byte> matrixLutBrAndCont = new Matrix<byte>(lutBrAndCont))
			{
				if (Brightness != 0 || Contrast != 0) CvInvoke.cvLUT(newImage.Ptr, newImage.Ptr, matrixLutBrAndCont.Ptr);
			}
			var resizedImage = ApplyResizing(newImage, preview);
			// ApplyResizing may return its input unchanged, so the old image is disposed only when
			// a new one came back.
			if (resizedImage != newImage)
				newImage.Dispose();
			newImage = resizedImage;
			DrawRoundCorner(newImage);
			return newImage;

		}

		Image<Bgr, byte> ApplyResizing(Image<Bgr, byte> image, bool preview)
		{
			// A full render with no ResultSize stores the cropped size, and later renders,
			// previews included, use it.
			if (ResultSize.IsEmpty && !preview)
			{
				ResultSize = image.Size;
			}
			bool fillsIn = ResizingUtils.FillsIn(image.Size, ResultSize);

			// Returns the input unchanged when no size is set, resizing is off, or
			// ResizingUtils.FillsIn is true while EnlargeEnabled is false.
			if (ResultSize.IsEmpty || !ResizingEnabled || fillsIn && !EnlargeEnabled)
			{
				return image;
			}
			var resizer = new ImageResizer();
			return resizer.Resize(image, ResultSize);
		}

		void DrawRoundCorner(Image<Bgr, byte> img)
		{
			// Only FrameEffect 1 draws rounded corners; every other value leaves the image as it
			// is.
			if (FrameEffect != 1)
				return;
			int width = img.Bitmap.Width;
			int height = img.Bitmap.Height;
			// A copy of the current pixels is taken first, because the whole image is then painted
			// with the background colour before the copy is drawn back through the rounded clip.
			using (Bitmap bitmap = new Bitmap(img.Bitmap))
			using (Graphics g = Graphics.FromImage(img.Bitmap))
			{
				float percent = RoundedCornerRad / 100.0f;
				float maxSizeOfRound = img.Bitmap.Width / 4f;
				if (img.Bitmap.Width > img.Bitmap.Height)
					maxSizeOfRound = img.Bitmap.Height / 4f;
				// RoundedCornerRad is a percentage of a quarter of the shorter side; 400x300 at 50
				// gives 75 * 0.5 = radius 37.
				int radius = (int)(maxSizeOfRound * percent);
				using (GraphicsPath path = CreateRoundRect(0, 0, width, height, radius))
				using (var brush = new SolidBrush(RoundedCornerBackground))
				using (var region = new Region(path))
				{
					g.FillRectangle(brush, 0, 0, width, height);
					g.Clip = region;
					g.DrawImage(bitmap, 0, 0);
				}
			}
		}

		/// <summary>
		/// Builds a closed path clockwise from the top-left: four quarter arcs of diameter 2*radius
		/// at the corners, joined by straight edges.
		/// </summary>
		public static GraphicsPath CreateRoundRect(int x, int y, int width,
															  int height, int radius)
		{
			int xw = x + width;
			int yh = y + height;
			int xwr = xw - radius;
			int yhr = yh - radius;
			int xr = x + radius;
			int yr = y + radius;
			int r2 = radius * 2;
			int rTop = xw - r2;
			int rBot = yh - r2;
			GraphicsPath p = new GraphicsPath();
			p.StartFigure();
			p.AddArc(x, y, r2, r2, 180, 90);
			p.AddLine(xr, y, xwr, y);
			p.AddArc(rTop, y, r2, r2, 270, 90);
			p.AddLine(xw, yr, xw, yhr);
			p.AddArc(rTop, rBot, r2, r2, 0, 90);
			p.AddLine(xwr, yh, xr, yh);
			p.AddArc(x, rBot, r2, r2, 90, 90);
			p.AddLine(x, yhr, x, yr);
			p.CloseFigure();
			return p;
		}

		private byte[] GetLutForGamma()
		{
			byte[] lut = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				// Maps i to 255*(i/255)^(1/Gamma), rounded. With Gamma 2, input 64 gives 128, so
				// values above 1 lighten the midtones.
				lut[i] = (byte)Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0f, 1 / Gamma)) + 0.5));
			}
			return lut;
		}

		private byte[] GetLutForBrightnessAndContrast()
		{
			byte[] lut = new byte[256];

			double alpha;
			double beta;
			// Positive contrast stretches values around mid-grey. With Contrast 50 and Brightness
			// 0, f is 63.5 and alpha about 1.99; input 128 stays 128, 64 becomes 1, and 191 or
			// more clips to 255.
			if (Contrast > 0)
			{
				double f = 127f * Contrast / 100.0f;
				alpha = 255 / (255 - f * 2);
				beta = alpha * (Brightness - f);
			}
			else
			{
				// Zero or negative contrast compresses the range. With Contrast -50, f is 64 and
				// alpha 128/255, so 0 maps to 64 and 255 to 192; Brightness shifts the result by
				// alpha times its value.
				double f = -128f * Contrast / 100.0f;
				alpha = (256 - f * 2) / 255.0;
				beta = alpha * Brightness + f;
			}

			for (int i = 0; i < 256; i++)
			{
				var value = (int)Math.Round(alpha * i + beta);
				value = Math.Max(0, value);
				value = Math.Min(255, value);
				lut[i] = (byte)value;
			}

			return lut;
		}

		private void ApplyCrop(bool preview)
		{
			if (CropRectangle != Rectangle.Empty)
			{
				Rectangle cropRect = CropRectangle;
				if (preview)
				{
					// CropRectangle is kept in full-image coordinates and is scaled down only for
					// the preview.
					cropRect = TranslateRectangle(realImage.Size, previewImage.Size, CropRectangle);
				}
				sharpedImage.ROI = cropRect;
			}
		}

		private void ApplySharpness(bool preview)
		{
			if (sharpedImage != null)
			{
				sharpedImage.Dispose();
			}
			// Copying the source on every call keeps sharpening from piling up across repeated
			// renders.
			sharpedImage = preview ? previewImage.Copy() : realImage.Copy();
			// The weights sum to 1.0, so flat areas keep their brightness while edges gain
			// contrast; a Sharpness of zero or less skips the filter.
			var kernel = new ConvolutionKernelF(
				new[,]{
					{-0.06f, -0.06f, -0.06f},
					{-0.06f, 1.48f, -0.06f},
					{-0.06f, -0.06f, -0.06f}
					}, new Point(1, 1));
			for (int i = 0; i < Sharpness; i++)
			{
				CvInvoke.cvFilter2D(sharpedImage.Ptr, sharpedImage.Ptr, kernel.Ptr, kernel.Center);
			}
			// Clears any ROI so ApplyCrop starts from the whole image.
			sharpedImage.ROI = Rectangle.Empty;
		}

		private Rectangle GetCropRectangle()
		{
			if (!ApplyCropRectangle)
			{
				// With cropping off, the frame is the whole image and notFit keeps its earlier
				// value.
				return new Rectangle(new Point(0, 0), realImage.Size);
			}
			RectangleF faceRect = faceRectangle;
			Size size = realImage.Size;
			var cx = faceRect.X + faceRect.Width / 2;
			var cy = faceRect.Y + faceRect.Height / 2;
			// Sets the height to faceHeight*100/Zoom about the same centre; a 200-pixel face at
			// Zoom 50 gives a 400-pixel frame.
			faceRect.Inflate(0, -(faceRect.Height - (faceRect.Height * 100 / Zoom)) / 2);

			var ratioW = (float)WidthRatio;
			var ratioH = (float)HeightRatio;
			var curRatioWH = ratioW / ratioH;
			// Sets the width from the height and WidthRatio/HeightRatio, again about the same
			// centre.
			faceRect.Inflate(-(faceRect.Width - (faceRect.Height * curRatioWH)) / 2, 0);
			// A frame larger than the image is shrunk to fit it, first by width and then by
			// height, keeping the ratio and centre.
			if (faceRect.Width > size.Width)
			{
				//Calculate new size
				var newWidth = (float)size.Width;
				var newHeight = newWidth / curRatioWH;
				faceRect.Inflate((newWidth - faceRect.Width) / 2, (newHeight - faceRect.Height) / 2);
			}
			if (faceRect.Height > size.Height)
			{
				//Calculate new size
				var newHeight = (float)size.Height;
				var newWidth = newHeight * curRatioWH;
				faceRect.Inflate((newWidth - faceRect.Width) / 2, (newHeight - faceRect.Height) / 2);
			}
			// Together with the Offset below, this moves the centre to cx +
			// width*(HorizontalOffset-50)/100 and cy - height*(VerticalOffset-50)/100. At 50 the
			// face stays centred; HorizontalOffset 60 on a 300-wide frame moves it 30 pixels
			// right.
			float xOffsetPercent = faceRect.Width / 100 * (100 - HorizontalOffset - 50);
			float yOffsetPercent = faceRect.Height / 100 * (VerticalOffset - 50);
			var positionX = xOffsetPercent + cx;
			var positionY = yOffsetPercent + cy;
			faceRect.Offset(faceRect.Left + faceRect.Width / 2 - positionX, faceRect.Top + faceRect.Height / 2 - positionY);

			notFit = false;
			// NotFit records that the frame crossed an edge before being clamped; touching the
			// right or bottom edge also counts.
			if (faceRect.Left < 0 || faceRect.Top < 0 || faceRect.Right >= size.Width || faceRect.Bottom >= size.Height) notFit = true;

			if (faceRect.Left < 0)
				faceRect.Offset(-faceRect.Left, 0);
			if (faceRect.Right >= size.Width)
				faceRect.Offset(size.Width - faceRect.Right, 0);
			// The frame can still cross the left edge only if it is wider than the image; it is
			// then cut to the image bounds.
			if (faceRect.Left < 0)
				faceRect.Intersect(new RectangleF(0, 0, size.Width, size.Height));

			if (faceRect.Top < 0)
				faceRect.Offset(0, -faceRect.Top);

			if (faceRect.Bottom >= size.Height)
				faceRect.Offset(0, size.Height - faceRect.Bottom);
			if (faceRect.Top < 0)
				faceRect.Intersect(new RectangleF(0, 0, size.Width, size.Height));
			// Keeps the frame at least 5x5.
			if (faceRect.Width < 5) faceRect.Width = 5;
			if (faceRect.Height < 5) faceRect.Height = 5;

			return Rectangle.Round(faceRect);
		}

		static List<Rectangle> FindFaces(Image<Bgr, Byte> image)
		{
			// Uses the configured cascade file, or FaceDetectData.xml in the application base
			// folder.
			string cascadeFilePath = GlobalFaceDetectionConf.XmlFilePath
				?? Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "FaceDetectData.xml");

			// MinSize is a fraction of the image height; 0.1 on a 300-pixel-high image sets a
			// 30x30 minimum face.
			int minSize = (int)(image.Height * GlobalFaceDetectionConf.MinSize);

			MCvAvgComp[][] faceDetected;
			using (var haarCascade = new HaarCascade(cascadeFilePath))
			{
				faceDetected = image.DetectHaarCascade(
					haarCascade,
					GlobalFaceDetectionConf.ScaleFactor,
					GlobalFaceDetectionConf.MinNeighbors,
					HAAR_DETECTION_TYPE.DO_CANNY_PRUNING,
					new Size(minSize, minSize));
			}

			var faceRectData = new List<Rectangle>();

			if (faceDetected.Length > 0)
			{
				// Only the first result array is read.
				faceRectData.AddRange(faceDetected[0].Select(f => f.rect));
			}

			return faceRectData;
		}

		/// <summary>
		/// Scales position and size per axis by dest/src; from 300 to 1200 wide, an X of 10 becomes
		/// 40.
		/// </summary>
		public static Rectangle TranslateRectangle(Size srcSize, Size destSize, Rectangle rectangle)
		{
			RectangleF result = rectangle;
			var ratioW = (float)destSize.Width / srcSize.Width;
			var ratioH = (float)destSize.Height / srcSize.Height;
			result.Width *= ratioW;
			result.Height *= ratioH;
			result.X *= ratioW;
			result.Y *= ratioH;
			return Rectangle.Round(result);
		}

		public bool NeedManualProcess()
		{
			bool needManualProcess = false;
			// Manual and Configuration always show the dialog. SemiAuto shows it for a missing
			// face or an unfit frame, and SemiAutoStrict only for a missing face; any other mode
			// gets none.
			switch (Mode)
			{
				case ImageProcessorMode.Manual:
				case ImageProcessorMode.Configuration:
					needManualProcess = true;
					break;
				case ImageProcessorMode.SemiAuto:
					needManualProcess = ProcessingResult == ImageProcessorResult.FaceNotFound || ProcessingResult == ImageProcessorResult.FrameNotFit;
					break;
				case ImageProcessorMode.SemiAutoStrict:
					needManualProcess = ProcessingResult == ImageProcessorResult.FaceNotFound;
					break;
			}
			return needManualProcess;
		}

		public void ProcessImage()
		{
			if (NeedManualProcess())
			{
				using (var form = new ImageProcessorForm(this)
				{
					SkipButtonEnabled = SkipButtonEnabled
				}
				)
				{
					form.SetAsDefaultPressed += SetAsDefaultPressed;
					form.ShowDialog();
				}
				// Configuration mode only edits settings in the dialog and never writes the image.
				if (Mode == ImageProcessorMode.Configuration)
				{
					return;
				}
			}

			// The original file is deleted and a new one is written to the same path.
			File.Delete(imageName);
			// The bitmap is copied before saving so that the returned image buffer is not tied to
			// the file. It is saved in the format the file had, so the metadata can go back in.
			using (var processedImage = ProcessedImage)
			using (var newBitmap = new Bitmap(processedImage.Bitmap))
			{
				newBitmap.Save(imageName, imageFormat);
			}
			RestoreTags();
		}

		public static ImageProcessorResult InstantProcessImage(string fileName, ImageProcessorMode processorMode, bool enableSkipButton)
		{
			using (var processor = new ImageProcessor(fileName))
			{
				processor.Mode = processorMode;
				processor.SkipButtonEnabled = enableSkipButton;
				// When the form raises the event, the settings of the processor carried in the
				// event arguments are saved.
				processor.SetAsDefaultPressed += (s, e) => e.ImageProcessor.SaveSettings();
				processor.ProcessImage();
				return processor.ProcessingResult;
			}
		}

		public static void Configure()
		{
			// Uses a built-in test image with no file name; in Configuration mode ProcessImage
			// returns before it touches any file.
			using (var ms = new MemoryStream(Properties.Resources.TestImage))
			using (var bmp = (Bitmap)Image.FromStream(ms))
			using (var processor = new ImageProcessor(bmp))
			{
				processor.Mode = ImageProcessorMode.Configuration;
				processor.ProcessImage();
			}
		}
	}
}
