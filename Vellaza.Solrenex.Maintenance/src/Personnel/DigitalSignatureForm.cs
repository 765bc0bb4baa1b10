using Vellaza.Pelnonix.Utilities.CustomControls;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Maintenance.Personnel
{
    public partial class DigitalSignatureForm : Form
    {
        /// <summary>
        /// Stays null until Save is clicked, so GetSignatureBitmap returns null if the window is
        /// closed any other way.
        /// </summary>
        private Bitmap signatureBitmap; // To store the signature as a Bitmap

        public DigitalSignatureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The strokes are kept in the panel's background image, which is copied here.
        /// </summary>
        private void Savebutton_Click(object sender, EventArgs e)
        {
            Bitmap originalBitmap = new Bitmap(signaturePanel.Width, signaturePanel.Height);

            // Check if the panel has a background image
            if (signaturePanel.BackgroundImage != null)
            {
                // Use the background image as the base
                using (Graphics g = Graphics.FromImage(originalBitmap))
                {
                    g.DrawImage(signaturePanel.BackgroundImage, Point.Empty);
                }
            }
            else
            {
                // No background image, just copy the signature to a blank bitmap
                using (Graphics g = Graphics.FromImage(originalBitmap))
                {
                    g.Clear(Color.White);
                }
            }

            // Remove the background by making the background color transparent
            signatureBitmap = ImageUtils.RemoveBackground(originalBitmap, Color.White); // Store the signature directly

            // Set DialogResult to OK to indicate that the signature was saved
            this.DialogResult = DialogResult.OK;

            // Close the form after saving
            this.Close();
        }

        // Public method to get the signature as a Bitmap
        public Bitmap GetSignatureBitmap()
        {
            return signatureBitmap;
        }

        /// <summary>
        /// Each move with the left button held stamps one 5 by 5 black dot into the panel's
        /// background image, so a repaint keeps the strokes.
        /// </summary>
        private void signaturePanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Draw the signature as you move the mouse
                if (signaturePanel.BackgroundImage == null) signaturePanel.BackgroundImage = new Bitmap(signaturePanel.Width, signaturePanel.Height);
                using (Graphics g = Graphics.FromImage(signaturePanel.BackgroundImage))
                {
                    g.FillEllipse(Brushes.Black, e.X, e.Y, 5, 5); // Adjust brush size as needed
                }
                signaturePanel.Invalidate();
            }
        }
    }

    public static class ImageUtils
    {
        /// <summary>
        /// Returns a new 32-bit ARGB bitmap of the same size and leaves bmp unchanged. For the
        /// designer's 850 by 490 panel this is 416,500 GetPixel and SetPixel pairs.
        /// </summary>
        public static Bitmap RemoveBackground(Bitmap bmp, Color targetColor)
        {
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);

            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color pixelColor = bmp.GetPixel(x, y);

                    // Check if the pixel color is similar to the target color within a certain threshold
                    if (IsSimilarColor(pixelColor, targetColor))
                    {
                        newBmp.SetPixel(x, y, Color.Transparent); // Set the background to transparent
                    }
                    else
                    {
                        newBmp.SetPixel(x, y, pixelColor); // Preserve non-background pixels
                    }
                }
            }
            return newBmp;
        }

        /// <summary>
        /// Compares the summed RGB distance and ignores alpha. Against white, (250,250,250) scores
        /// 15 and matches, while (240,240,240) scores 45 and does not.
        /// </summary>
        private static bool IsSimilarColor(Color colorA, Color colorB)
        {
            const int threshold = 30; // Adjust this threshold as needed
            int rDiff = Math.Abs(colorA.R - colorB.R);
            int gDiff = Math.Abs(colorA.G - colorB.G);
            int bDiff = Math.Abs(colorA.B - colorB.B);

            // Check if all color channels are within the threshold
            return (rDiff + gDiff + bDiff) < threshold;
        }
    }
}
