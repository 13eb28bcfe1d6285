/*
 * Draws a framed identification card around a square device picture. The frame bitmap from the
 * resources is cut once into corner, edge and paperclip pieces. Each paint stretches the edges to
 * the control's current size and composes everything into a cached back buffer, which a size
 * change discards. SetDeviceBitmap loads an image file, fits it into a fixed square and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using DeviceDomain.DeviceView.TabsPanel.IdentificationPanel.Properties;
using System.IO;
namespace DeviceDomain.DeviceView.TabsPanel.IdentificationPanel.Screen
{
	public partial class FrameIdentification :  System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Bitmaps utilisées pour la construction du cadre d'identification
		/// </summary>

		private Bitmap imageTop1;
		private Bitmap imageTop2;
		private Bitmap imageTop3;
		private Bitmap imageMiddle1;
		private Bitmap imageMiddle3;
		private Bitmap imageBottom1;
		private Bitmap imageBottom2;
		private Bitmap imageBottom3;
        private Bitmap imagePaperFrame;
        /// <summary>
        /// Square thumbnail deviceSize pixels wide, built by SetDeviceBitmap; while null, nothing
        /// is drawn inside the paper frame.
        /// </summary>
        private Image imageDevice;
		
		/// <summary>
		/// Dimensions écran
		/// </summary>

		private int borderSize;
		private int devicePosX;
		private int devicePosY;
		private int deviceSize;
		private int paperclipWidth;
		private int paperclipHeight;



		/// <summary>
		/// Bitmap interne utilisé pour le rendu final
		/// </summary>
		private System.Drawing.Bitmap _backBuffer = null;
        
		
		public FrameIdentification()
		{
			// Permet d'éviter un flicker lors du réaffichage du contrôle
			InitializeComponent();
			this.DoubleBuffered = true;

			// These sizes must be set before PrepareBackground, which cuts the frame bitmap with
			// them; deviceSize is also the thumbnail edge used by SetDeviceBitmap.
			borderSize = 20;
			paperclipWidth = 200;
			paperclipHeight = 70;
			devicePosX = 30;
			devicePosY = 27;
			deviceSize = 305;
			PrepareBackground();
		}

		public void SetDeviceBitmap(string filename)
		{
			// A missing file gives null, which leaves the current picture and display unchanged.
			Image imageFileName = ImageFromFile(filename);
			if (imageFileName != null)
			{
				Image previous = imageDevice;
				// The thumbnail is a separate bitmap, so the loaded image can be disposed at once,
				// and the old picture only after the field points at the new one.
				imageDevice = CreateThumbnailImage(imageFileName, deviceSize, deviceSize);
				imageFileName.Dispose();
				if (previous != null) previous.Dispose();
				Refresh();
			}
		}

		private void PrepareBackground()
		{
			int width= Resources.Frame.Width;
			int height= Resources.Frame.Height;
			var pf=Resources.Frame.PixelFormat;
			// Corners are borderSize squares; edge strips keep only their thickness, since OnPaint
			// stretches their length to the control's size.
			imageTop1 = Resources.Frame.Clone(new Rectangle(0, 0, borderSize, borderSize),pf);
			imageTop2 = Resources.Frame.Clone(new Rectangle(borderSize, 0, width-1-(borderSize*2), borderSize),pf);
			imageTop3 = Resources.Frame.Clone(new Rectangle(width-borderSize, 0, borderSize, borderSize),pf);

			imageMiddle1 = Resources.Frame.Clone(new Rectangle(0, borderSize, borderSize, height-(borderSize*2)),pf);
			imageMiddle3 = Resources.Frame.Clone(new Rectangle(width-borderSize, borderSize, borderSize, height-(borderSize*2)),pf);

			imageBottom1 = Resources.Frame.Clone(new Rectangle(0, height-borderSize, borderSize, borderSize),pf);
			imageBottom2 = Resources.Frame.Clone(new Rectangle(borderSize, height-borderSize,width-1-borderSize-paperclipWidth,borderSize),pf);
			// This piece is paperclipWidth by paperclipHeight and replaces the bottom-right
			// corner; the bottom strip is shortened by paperclipWidth so it ends where this piece
			// begins.
			imageBottom3 = Resources.Frame.Clone(new Rectangle(width-paperclipWidth, height-paperclipHeight, paperclipWidth, paperclipHeight),pf);
            imagePaperFrame = Resources.PaperFrame;
		}
		
		/// <summary>
		/// Rendu du contrôle permettant de supprimer les effets de bord liées à l'anti-crantelage
		/// </summary>

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this._backBuffer == null)
            {
                this._backBuffer = new Bitmap(this.Width, this.Height, Resources.Frame.PixelFormat);
            }

            // Dessine les bitmaps dans le backbuffer
            Graphics g = Graphics.FromImage(_backBuffer);
            if(g!=null)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawImage(imageTop1, new Point(0, 0));
                g.DrawImage(imageTop2, new Rectangle(borderSize, 0, Width-(borderSize*2), borderSize));
                g.DrawImage(imageTop3, new Point(Width-borderSize, 0));
                g.DrawImage(imageMiddle1, new Rectangle(0, borderSize, borderSize, Height-(borderSize*2)));
                g.DrawImage(imageMiddle3, new Rectangle(Width-borderSize, borderSize, borderSize, Height-(borderSize*2)));
                g.DrawImage(imageBottom1, new Point(0, Height-borderSize));
                g.DrawImage(imageBottom2, new Rectangle(borderSize, Height-borderSize,Width-borderSize-paperclipWidth,borderSize));
                // The paper frame goes under the device picture, and the paperclip piece is drawn
                // last so it overlaps both.
                g.DrawImage(imagePaperFrame, new Point(Width - imagePaperFrame.Width,Height - imagePaperFrame.Height));
                // The picture sits devicePosX, devicePosY (30, 27) pixels inside the paper frame's
                // top-left corner.
                if (imageDevice != null) g.DrawImage(imageDevice, new Point(Width- imagePaperFrame.Width + devicePosX , Height - imagePaperFrame.Height + devicePosY));
                g.DrawImage(imageBottom3, new Point(Width - imageBottom3.Width,Height - imageBottom3.Height));
                g.Dispose();

                // Affiche le backbuffer
                e.Graphics.DrawImage(_backBuffer, 0, 0, Width,Height);
            }
        }

		/// <summary>
		/// Libère le backbuffer si la taille du contrôle change
		/// </summary>

		protected override void OnSizeChanged(EventArgs e)
		{
			// Clearing the buffer makes the next OnPaint allocate one matching the new Width and
			// Height.
			if(this._backBuffer !=null)
			{
				this._backBuffer.Dispose();
				this._backBuffer=null;
			}

			base.OnSizeChanged(e);
		}
		
        /// <summary>
        /// Fits the source inside maxWidth by maxHeight keeping its aspect ratio and centres it on
        /// a transparent canvas that is always exactly maxWidth by maxHeight.
        /// </summary>
        private Bitmap CreateThumbnailImage(Image sourceImage, int maxWidth, int maxHeight)
        {
            Bitmap image = null;
            int thumbHeight, thumbWidth;
            double heightVsDesiredRatio,widthVsDesiredRatio;

            double sourceImageHeight = sourceImage.Height;
            double sourceImageWidth = sourceImage.Width;

            // For a 610 x 400 source in a 305 square: width ratio 0.5; 400 x 0.5 = 200 does not
            // exceed 305, so the result is 305 x 200, drawn at (0, 52) because (305 - 200) / 2 in
            // integer division is 52.
            widthVsDesiredRatio = maxWidth / sourceImageWidth;
            heightVsDesiredRatio = maxHeight / sourceImageHeight;

            //If the thumbnails aspect ratio is out of squiz, then we need to scale it on the shortest side
            if (sourceImage.Height * widthVsDesiredRatio > maxHeight )
            {       
                //We are scaling on the shortest side. Therefore, this height is limited by the desired height.
                thumbWidth = System.Convert.ToInt32((heightVsDesiredRatio* sourceImage.Width)) ;
                thumbHeight = System.Convert.ToInt32((heightVsDesiredRatio * sourceImage.Height)) ;
            }
            else
            {
                thumbWidth = System.Convert.ToInt32((widthVsDesiredRatio * sourceImage.Width)) ;
                thumbHeight = System.Convert.ToInt32((widthVsDesiredRatio * sourceImage.Height)) ;
            }
            
            image = new Bitmap(maxWidth, maxHeight);

            using (Graphics graph = Graphics.FromImage(image))
            {
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graph.Clear(Color.Transparent);
                graph.DrawImage(sourceImage, System.Convert.ToInt32((maxWidth - thumbWidth)/2), System.Convert.ToInt32(maxHeight - thumbHeight)/2, thumbWidth, thumbHeight);
            }

            return image;
        }
        
        /// <summary>
        /// Returns null rather than throwing when the file does not exist; a returned image must be
        /// disposed by the caller.
        /// </summary>
        private Image ImageFromFile(string filename)
        {
            Image image = null;
            if (File.Exists(filename) == true)
            {
                image = Image.FromFile(filename);
            }
            return image;
        }
    }
}
