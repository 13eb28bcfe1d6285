/*
 * Draws a decorative frame around the control from one frame resource, which is cut into corner,
 * edge and paperclip pieces once at construction and then stretched to the control's size on each
 * paint. The constructor sets the layout sizes before PrepareBackground cuts the pieces, so those
 * fields must be assigned first. SetDeviceBitmap loads an image file, scales it into a square
 * thumbnail and repaints. OnPaint composes everything into an offscreen bitmap and copies it to
 * the screen, stacking the paper frame, then the device image, then the paperclip.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace HMIDeviceLibrary.IdentifyPanel
{
    public class FrameIdentification : UserControl
    {
        /// <summary>
        /// Offscreen surface rebuilt at the current control size on every paint; the previous one
        /// is disposed at the start of OnPaint.
        /// </summary>
        Bitmap background;
        Bitmap imageTop1;
        Bitmap imageTop2;
        Bitmap imageTop3;
        Bitmap imageMiddle1;
        Bitmap imageMiddle3;
        Bitmap imageBottom1;
        Bitmap imageBottom2;
        Bitmap imageBottom3;
        Bitmap imageBottom4;
        Bitmap imagePaperFrame;
        Image imageDevice;

        /// <summary>
        /// Side length in pixels of the corner pieces and thickness of the edge strips, used both
        /// when cutting the resource and when drawing.
        /// </summary>
        int borderSize;
        int devicePosX;
        int devicePosY;
        int deviceSize;
        int paperclipWidth;
        int paperclipHeight;
        int paperSize;

        public FrameIdentification()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            borderSize = 20;
            paperclipWidth = 200;
            paperclipHeight = 70;
            devicePosX = 10;
            devicePosY = 13;
            deviceSize = 130;
            paperSize = 180;
            // PrepareBackground reads borderSize, paperclipWidth, paperclipHeight and paperSize,
            // so it has to run after they are set.
            PrepareBackground();
        }

        public void SetDeviceBitmap(string filename)
        {
            // A path that does not exist yields null, so the current device image is kept and
            // nothing is repainted.
            Image image = ImageFromFile(filename);
            if (image != null)
            {
                // The new thumbnail is assigned before the old one is disposed, so imageDevice
                // never refers to a disposed image; the loaded source is disposed because only the
                // scaled copy is kept.
                Image previous = imageDevice;
                imageDevice = CreateThumbnailImage(image, deviceSize, deviceSize);
                image.Dispose();
                if (previous != null) previous.Dispose();
                Refresh();
            }
        }

        /// <summary>
        /// Cuts the frame resource into nine pieces. For example, with borderSize 20 and a resource
        /// 300 pixels wide, the top strip starts at x=20 and is 300-1-40=259 wide.
        /// </summary>
        private void PrepareBackground()
        {
            int width = Properties.Resources.Frame.Width;
            int height = Properties.Resources.Frame.Height;
            PixelFormat format = Properties.Resources.Frame.PixelFormat;
            imageTop1 = Properties.Resources.Frame.Clone(new Rectangle(0, 0, borderSize, borderSize), format);
            imageTop2 = Properties.Resources.Frame.Clone(new Rectangle(borderSize, 0, width - 1 - 2 * borderSize, borderSize), format);
            imageTop3 = Properties.Resources.Frame.Clone(new Rectangle(width - borderSize, 0, borderSize, borderSize), format);
            imageMiddle1 = Properties.Resources.Frame.Clone(new Rectangle(0, borderSize, borderSize, height - 2 * borderSize), format);
            imageMiddle3 = Properties.Resources.Frame.Clone(new Rectangle(width - borderSize, borderSize, borderSize, height - 2 * borderSize), format);
            imageBottom1 = Properties.Resources.Frame.Clone(new Rectangle(0, height - borderSize, borderSize, borderSize), format);
            imageBottom2 = Properties.Resources.Frame.Clone(new Rectangle(borderSize, height - borderSize, width - 1 - borderSize - paperclipWidth, borderSize), format);
            // The paperclip piece is 37 pixels wide and paperclipHeight tall, taken paperclipWidth
            // pixels in from the resource's right edge.
            imageBottom3 = Properties.Resources.Frame.Clone(new Rectangle(width - paperclipWidth, height - paperclipHeight, 37, paperclipHeight), format);
            imageBottom4 = Properties.Resources.Frame.Clone(new Rectangle(width - borderSize, height - borderSize, borderSize, borderSize), format);
            // The paper frame resource is scaled to fit a paperSize square.
            imagePaperFrame = CreateThumbnailImage(Properties.Resources.PaperFrame, paperSize, paperSize);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (background != null) background.Dispose();
            background = new Bitmap(this.Width, this.Height, Properties.Resources.Frame.PixelFormat);
            Graphics g = Graphics.FromImage(background);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawImage(imageTop1, 0, 0);
            // Edge strips are stretched to span the gap between corners; a 232-wide control gives
            // a top strip 232-40=192 wide.
            g.DrawImage(imageTop2, borderSize, 0, this.Width - 2 * borderSize, borderSize);
            g.DrawImage(imageTop3, this.Width - borderSize, 0);
            g.DrawImage(imageMiddle1, 0, borderSize, borderSize, this.Height - 2 * borderSize);
            g.DrawImage(imageMiddle3, this.Width - borderSize, borderSize, borderSize, this.Height - 2 * borderSize);
            g.DrawImage(imageBottom1, 0, this.Height - borderSize);
            // The bottom strip covers x=20 to Width-120; the right part of the bottom edge is
            // drawn later, after the paperclip.
            g.DrawImage(imageBottom2, borderSize, this.Height - borderSize, this.Width - borderSize - 120, borderSize);
            // The paper frame sits 10 pixels in from the bottom-right corner.
            g.DrawImage(imagePaperFrame, this.Width - imagePaperFrame.Width - 10, this.Height - imagePaperFrame.Height - 10);
            if (imageDevice != null)
            {
                // The device image is offset from the paper frame's top-left by devicePosX+10 and
                // devicePosY+10. For a 232x203 control and a 180 frame, the frame is at (42,13)
                // and the device at (62,36).
                g.DrawImage(imageDevice, this.Width - imagePaperFrame.Width + devicePosX, this.Height - imagePaperFrame.Height + devicePosY);
            }
            // Drawn after the device image so the paperclip overlaps it; it starts at Width-120
            // and is bottom-aligned.
            g.DrawImage(imageBottom3, this.Width - borderSize - 100, this.Height - imageBottom3.Height, 37, paperclipHeight);
            // Fills the bottom edge from the end of the paperclip (Width-83) to the corner at
            // Width-20.
            g.DrawImage(imageBottom2, this.Width - borderSize - 100 + 37, this.Height - borderSize, 63, borderSize);
            g.DrawImage(imageBottom4, this.Width - borderSize, this.Height - borderSize);
            g.Dispose();
            // Copies the finished frame to the screen in a single draw.
            e.Graphics.DrawImage(background, 0, 0, this.Width, this.Height);
            base.OnPaint(e);
        }

        /// <summary>
        /// Creates thumbnail image from provided image
        /// </summary>
        /// <param name="sourceImage">Source image.</param>
        /// <param name="maxWidth">Width of the thumbnail.</param>
        /// <param name="maxHeight">Height of the thumbnail.</param>
        /// <returns>The thumbnail, with the scaled image centered on a transparent background.</returns>
        private Bitmap CreateThumbnailImage(Image sourceImage, int maxWidth, int maxHeight)
        {
            int actualWidth;
            int actualHeight;
            // calculate the scaling ratios
            var maxWidthRatio = (double)maxWidth / (double)sourceImage.Width;
            var maxHeightRatio = (double)maxHeight / (double)sourceImage.Height;
            if ((sourceImage.Height * maxWidthRatio) > maxHeight)
            {
                actualWidth = Convert.ToInt32(maxHeightRatio * sourceImage.Width);
                actualHeight = Convert.ToInt32(maxHeightRatio * sourceImage.Height);
            }
            else
            {
                actualWidth = Convert.ToInt32(maxWidthRatio * sourceImage.Width);
                actualHeight = Convert.ToInt32(maxWidthRatio * sourceImage.Height);
            }
            // The result is always the full requested size, with transparent margins around the
            // centred image.
            Bitmap targetImage = new Bitmap(maxWidth, maxHeight);
            Graphics graphic = Graphics.FromImage(targetImage);
            graphic.SmoothingMode = SmoothingMode.AntiAlias;
            graphic.Clear(Color.Transparent);

            // now draw
            graphic.DrawImage(sourceImage, Convert.ToInt32(((maxWidth - actualWidth) / 2)), Convert.ToInt32(maxHeight - actualHeight) / 2, actualWidth, actualHeight);

            return targetImage;
        }

        /// <summary>
        /// Reads the file from defined full path and returns it as an image
        /// </summary>
        /// <param name="filename">The name of the file who has to be read (includes the full path too)</param>
        private Image ImageFromFile(string filename)
        {
            Image readImage = null;
            // Returns null for a missing file; an existing file that cannot be read as an image
            // lets Image.FromFile's exception reach the caller.
            if (File.Exists(filename))
            {
                readImage = Image.FromFile(filename);
            }
            return readImage;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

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
