namespace GUIDeviceLibrary.IdentifyInformation
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using GUIDeviceLibrary.Properties;

    /// <summary>
    /// User Control for Identification Information
    /// </summary>
    public class FrameIdentification : UserControl
    {
        #region Fields

        /// <summary>
        /// Slices of Resources.Frame, cut once in PrepareBackground and then stretched or placed in
        /// OnPaint. There is no centre slice, so the inside of the frame is never painted from that
        /// image.
        /// </summary>
        private Bitmap imageTop1;
        private Bitmap imageTop2;
        private Bitmap imageTop3;
        private Bitmap imageMiddle1;
        private Bitmap imageMiddle3;
        private Bitmap imageBottom1;
        private Bitmap imageBottom2;
        private Bitmap imageBottom3;
        private Bitmap imageBottom4;
        private Bitmap imagePaperFrame;
        private Image imageDevice;

        private int borderSize;
        private int devicePosX;
        private int devicePosY;
        private int deviceSize;

        private int paperclipWidth;
        private int paperclipHeight;
        private int paperSize;
        private Bitmap _backBuffer;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameIdentification"/> class.
        /// </summary>
        public FrameIdentification()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;

            // Parameter
            this.borderSize = 20;
            this.paperclipWidth = 200;
            this.paperclipHeight = 70;
            this.devicePosX = 10;
            this.devicePosY = 13;
            this.deviceSize = 130;
            this.paperSize = 180;

            // Must stay after the parameters above, because the slice rectangles are computed from
            // borderSize, paperclipWidth, paperclipHeight and paperSize.
            this.PrepareBackground();
        }
        #endregion
        
        #region Drawing
        /// <summary>
        /// Set the Device bitmap to display
        /// </summary>
        /// <param name="filename">Absolute path bitmap file</param>
        public void SetDeviceBitmap(string filename)
        {
            // A missing file gives null, and then the previous device picture stays in place.
            Image img = this.ImageFromFile(filename);
            if (img != null)
            {
                Image previous = this.imageDevice;
                this.imageDevice = this.CreateThumbnailImage(img, this.deviceSize, this.deviceSize);
                img.Dispose();
                if (previous != null) previous.Dispose();
                Refresh();
            }
        }

        /// <summary>
        /// Search background Bitmap parts
        /// </summary>
        private void PrepareBackground()
        {
            // Get boder parts of the background
            int width = Resources.Frame.Width;
            int heigth = Resources.Frame.Height;
            PixelFormat pformat = Resources.Frame.PixelFormat;

            // Every rectangle must lie inside Resources.Frame, or Bitmap.Clone throws
            // OutOfMemoryException. The frame must be at least 222 pixels wide, so that the bottom
            // strip width (width - 1 - 20 - 200) is positive, and at least 70 pixels high.
            this.imageTop1 = Resources.Frame.Clone(new Rectangle(0, 0, this.borderSize, this.borderSize), pformat);
            // For a frame 300 pixels wide, this strip starts at x = 20 and is 259 pixels wide.
            this.imageTop2 = Resources.Frame.Clone(new Rectangle(this.borderSize, 0, (width - 1 - 2 * this.borderSize), this.borderSize), pformat);
            this.imageTop3 = Resources.Frame.Clone(new Rectangle(width - this.borderSize, 0, this.borderSize, this.borderSize), pformat);

            this.imageMiddle1 = Resources.Frame.Clone(new Rectangle(0, this.borderSize, this.borderSize, heigth - 2 * this.borderSize), pformat);
            this.imageMiddle3 = Resources.Frame.Clone(new Rectangle(width - this.borderSize, this.borderSize, this.borderSize, heigth - 2 * this.borderSize), pformat);

            this.imageBottom1 = Resources.Frame.Clone(new Rectangle(0, heigth - this.borderSize, this.borderSize, this.borderSize), pformat);
            this.imageBottom2 = Resources.Frame.Clone(new Rectangle(this.borderSize, heigth - this.borderSize, width - 1 - this.borderSize - this.paperclipWidth, this.borderSize), pformat);
            // Paperclip slice: 37 pixels wide and 70 tall, starting 200 pixels in from the right
            // edge and flush with the bottom.
            this.imageBottom3 = Resources.Frame.Clone(new Rectangle(width - this.paperclipWidth, heigth - this.paperclipHeight, 37, this.paperclipHeight), pformat);
            this.imageBottom4 = Resources.Frame.Clone(new Rectangle(width - this.borderSize, heigth - this.borderSize, this.borderSize, this.borderSize), pformat);

            this.imagePaperFrame = this.CreateThumbnailImage(Resources.PaperFrame, this.paperSize, this.paperSize);
        }

        /// <summary>
        /// Draw according to Visu style
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Create or update the backbuffer based on the size of the control.
            // We're only going to create a backbuffer that's the same size as the control.
            // the GDI+ engine will do scaling for us of the background image.
            if (this._backBuffer == null)
            {
                // We use the same format as the background images so that our drawing will be
                // compatibe with the existing image.
                this._backBuffer = new Bitmap(this.Width, this.Height, Resources.Frame.PixelFormat);
            }

            // Now create a graphics object so that we can draw on our backbuffer
            Graphics backBufferGraphics = Graphics.FromImage(this._backBuffer);
            // Graphics.FromImage throws for indexed pixel formats, so Resources.Frame must not use
            // one.
            if (backBufferGraphics != null)
            {
                // Specify that engine should draw lines and curves with antialiasing.
                backBufferGraphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Draw background frame
                // draw top
                backBufferGraphics.DrawImage(this.imageTop1, 0, 0); // corner 1
                backBufferGraphics.DrawImage(this.imageTop2, this.borderSize, 0, this.Width - 2 * this.borderSize, this.borderSize);
                backBufferGraphics.DrawImage(this.imageTop3, this.Width - this.borderSize, 0); // corner 2

                // draw sides
                backBufferGraphics.DrawImage(this.imageMiddle1, 0, this.borderSize, this.borderSize, this.Height - 2 * this.borderSize);
                backBufferGraphics.DrawImage(this.imageMiddle3, this.Width - this.borderSize, this.borderSize, this.borderSize, this.Height - 2 * this.borderSize);

                // Draw bottom
                backBufferGraphics.DrawImage(this.imageBottom1, 0, this.Height - this.borderSize); // corner 1
                // Stops 120 pixels before the right edge to leave room for the paperclip. At width
                // 232 it runs from x = 20 for 92 pixels.
                backBufferGraphics.DrawImage(this.imageBottom2, this.borderSize, this.Height - this.borderSize, this.Width - this.borderSize - 120, this.borderSize);
                // Placed 10 pixels in from the right and bottom edges. At 232 by 203 with a
                // 180-pixel paper, its origin is (42, 13).
                backBufferGraphics.DrawImage(this.imagePaperFrame, this.Width - this.imagePaperFrame.Width - 10, this.Height - this.imagePaperFrame.Height - 10);
                if (this.imageDevice != null)
                {
                    // Drawn 20 pixels right of and 23 pixels below the paper origin, which is (62,
                    // 36) at 232 by 203.
                    backBufferGraphics.DrawImage(this.imageDevice, this.Width - this.imagePaperFrame.Width + this.devicePosX, this.Height - this.imagePaperFrame.Height + this.devicePosY);
                }

                // Painted after the paper and the device so the clip overlaps them. It starts 120
                // pixels from the right edge, where the bottom strip stopped.
                backBufferGraphics.DrawImage(this.imageBottom3, this.Width - this.borderSize - 100, this.Height - this.imageBottom3.Height, 37, this.paperclipHeight);
                // Fills the 63 pixels between the clip's right end (Width - 83) and the right
                // corner (Width - 20).
                backBufferGraphics.DrawImage(this.imageBottom2, this.Width - this.borderSize - 100 + 37, this.Height - this.borderSize, 63, this.borderSize);
                backBufferGraphics.DrawImage(this.imageBottom4, this.Width - this.borderSize, this.Height - this.borderSize); // corner 2

                // Only the Graphics is released. The back buffer is kept for the next paint until
                // OnSizeChanged discards it.
                backBufferGraphics.Dispose();

                // all drawing is complete. Just draw the image on the screen buffer using DrawImage.
                e.Graphics.DrawImage(this._backBuffer, 0, 0, this.Width, this.Height);
            }
        }
        
        /// <summary>
        /// Override OnSizeChanged()
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            // If the size has changed, dispose the current background buffer.
            // It will get created again in OnPaint, at the new size of the control.
            if (this._backBuffer != null)
            {
                this._backBuffer.Dispose();
                this._backBuffer = null;
            }

            base.OnSizeChanged(e);
        }
        #endregion

        #region Utils

        /// <summary>
        /// Creates the thumbnail image.
        /// </summary>
        /// <param name="sourceImage">The source image.</param>
        /// <param name="maxWidth">The width.</param>
        /// <param name="maxHeight">The height.</param>
        /// <returns>Thumbnail</returns>
        private Bitmap CreateThumbnailImage(Image sourceImage, int maxWidth, int maxHeight)
        {
            // Fits the source into a maxWidth by maxHeight box without distortion, centred on a
            // transparent background. The result always has the full box size. For example, 400 by
            // 200 into 130 by 130 gives a ratio of 0.325, so 130 by 65 is drawn at (0, 32).
            Bitmap thumb = null;
            int calculatedWidth, calculatedHeight;

            double sourceHeight = sourceImage.Height;
            double sourceWidth = sourceImage.Width;

            double xratio = maxWidth / sourceWidth;
            double yratio = maxHeight / sourceHeight;

            // If fitting the width would make the image too tall, the height ratio is used for
            // both sides.
            if ((sourceImage.Height * xratio) > maxHeight)
            {
                // set height so it fits
                calculatedWidth = System.Convert.ToInt32(yratio * sourceImage.Width);
                calculatedHeight = System.Convert.ToInt32(yratio * sourceImage.Height);
            }
            else
            { // set width so it fits.
                calculatedWidth = System.Convert.ToInt32(xratio * sourceImage.Width);
                calculatedHeight = System.Convert.ToInt32(xratio * sourceImage.Height);
            }

            // Bitmap(int, int) uses 32bppArgb, so clearing to Transparent leaves real transparency
            // around the image.
            thumb = new Bitmap(maxWidth, maxHeight);

            using (Graphics graphics = Graphics.FromImage(thumb))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.Transparent);

                // Setup to center image
                graphics.DrawImage(sourceImage, System.Convert.ToInt32((maxWidth - calculatedWidth) / 2), System.Convert.ToInt32(maxHeight - calculatedHeight) / 2, calculatedWidth, calculatedHeight);
            }

            return thumb;
        }
        
        /// <summary>
        /// Create an image from file
        /// </summary>
        /// <param name="filename">filename (with path)</param>
        /// <returns>the corresponding image</returns>
        private Image ImageFromFile(string filename)
        {
            Image thumbnail = null;

            // Image.FromFile keeps the file locked while the returned image is alive.
            if (File.Exists(filename))
            {
                thumbnail = Image.FromFile(filename);
            }

            return thumbnail;
        }

        #endregion

        #region IDispose methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrameIdentification
            // 
            this.Name = "FrameIdentification";
            this.Size = new System.Drawing.Size(232, 203);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
