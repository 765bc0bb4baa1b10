/*
 * Shows a borderless splash window while plugins are discovered, and copies system configuration
 * rows into two application settings stores. The constructor reads the configuration
 * synchronously. The Load handler then starts LoadPlugins on a thread-pool task, which walks the
 * DLLs in the startup folder, pushes label and progress updates back through Invoke, and finally
 * closes the form. FormClosing cancels the shared token, so the loop stops at its next check. A
 * timer-driven slideshow fades images from the image list by redrawing them through
 * ImageUtils.SetImageOpacity, and a one-second timer keeps the clock label current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Pelnonix.Win
{
    public partial class LoadingForm : Form
    {
        // timer to track the image change
        System.Windows.Forms.Timer timerSlideshow = new System.Windows.Forms.Timer();

        // Track the current and next image indices
        int currentImageIndex = 0;
        /// <summary>
        /// Starts one ahead of currentImageIndex, so the first fade goes from image 0 to image 1.
        /// The image list must hold at least two images for that first lookup.
        /// </summary>
        int nextImageIndex = 1;

        // Track whether fading out or fading in
        bool fadingOut = false;

        /// <summary>
        /// Set by the constructor and replaced with a new instance in LoadingForm_Load; plugin
        /// discovery itself goes through the static Global.Plugins.
        /// </summary>
        private PluginServices pluginServices;

        /// <summary>
        /// Created in LoadingForm_Load and cancelled in LoadingForm_FormClosing; its token is the
        /// only way to stop LoadPlugins early.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        public LoadingForm(PluginServices pluginServices)
        {
            // Must run first so the designer controls and timers exist before anything touches
            // them; it also enables timerDateTime.
            InitializeComponent();

            // Runs synchronously on the constructing thread, so the form cannot be shown until all
            // configuration rows are read and both settings stores are saved.
            initializeSystemConfigUtilities();

            this.pluginServices = pluginServices;
        }

        // Method to load the plugins and report the progress
        private void LoadPlugins(CancellationToken cancellationToken)
        {
            // Discovery through the shared Global.Plugins instance happens before the file walk;
            // the loop below only reports progress on the UI.
            Global.Plugins.FindPlugins(System.Windows.Forms.Application.StartupPath);

            // Only DLLs directly in the startup folder are counted; subfolders are not searched.
            string[] pluginFiles = Directory.GetFiles(System.Windows.Forms.Application.StartupPath, "*.dll", System.IO.SearchOption.TopDirectoryOnly);
            List<string> plugins = new List<string>(pluginFiles);

            // With zero files the loop never runs, so the division below never sees a zero divisor
            // and the bar goes straight to 100.
            int totalFiles = plugins.Count;
            int currentFile = 0;

            foreach (string plugin in plugins)
            {
                // Throws OperationCanceledException once FormClosing has cancelled the source,
                // which ends the background task before it touches the controls again.
                cancellationToken.ThrowIfCancellationRequested();

                string fileName = Path.GetFileName(plugin);

                // This runs on a thread-pool thread, so control updates are marshalled to the UI
                // thread. Invoke waits for them to finish, so the lambda reads currentFile before
                // the increment below.
                this.Invoke(new Action(() =>
                {
                    lblFileName.Text = "Loading File: " + fileName;
                    // Shows the percentage of files already passed: with 4 files the bar shows 0,
                    // 25, 50 and 75, and the completion step then sets 100.
                    LoadingprogressBar.Value = (int)(((double)(currentFile) / totalFiles) * 100);
                }));

                currentFile++;
            }

            this.Invoke(new Action(() =>
            {
                lblFileName.Text = "Loading Completed...";
                LoadingprogressBar.Value = 100;
            }));

            // Blocks the background thread for half a second so the completion text is visible
            // before Close runs on the UI thread.
            Task.Delay(500).Wait();
            this.Invoke(new Action(() => Close()));
        }

        private void LoadingForm_Load(object sender, EventArgs e)
        {
            pluginServices = new PluginServices();

            // The 0 to 100 range matches the percentages that LoadPlugins computes.
            LoadingprogressBar.Minimum = 0;
            LoadingprogressBar.Maximum = 100;

            cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            // The task is not awaited, so an exception thrown inside LoadPlugins, including the
            // cancellation, is not observed here.
            Task.Run(() => LoadPlugins(cancellationToken));
        }

        private void LoadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null check covers a close that happens before LoadingForm_Load has created the
            // source.
            cancellationTokenSource?.Cancel();
        }

        private void ClosepictureBox_Click(object sender, EventArgs e)
        {
            // Terminates the whole process at once rather than closing only this form, so the
            // background loader and any other windows end with it.
            System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
            p.Kill();
            Application.Exit();
        }

        private void timerImagelist_Tick(object sender, EventArgs e)
        {
            // Shared by timerImagelist and by timerSlideshow once InitializeSlideshow attaches it;
            // each tick starts a new fade cycle with its own fade timer.
            AnimateNextImage();
        }

        // Method to initialize the slideshow
        private void InitializeSlideshow()
        {
            // Set the timer's interval
            timerSlideshow.Interval = 5000; // 5 seconds
            timerSlideshow.Tick += timerImagelist_Tick;
            // Stopped right after being wired, because AnimateNextImage starts it when its first
            // cycle ends; the 5-second pause therefore runs between fades rather than during them.
            timerSlideshow.Stop();

            // Set the initial image
            SlideshowpictureBox.Image = imageListSlideshow.Images[currentImageIndex];

            // Start the animation to the next image
            AnimateNextImage();
        }

        // Method to animate the next image with fading effect
        private void AnimateNextImage()
        {
            // Create a new PictureBox for the next image
            PictureBox nextPictureBox = new PictureBox();
            // The new box copies the slideshow box's size, zoom mode and location so the next
            // image lines up with the current one.
            nextPictureBox.Size = SlideshowpictureBox.Size;
            nextPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            nextPictureBox.Image = imageListSlideshow.Images[nextImageIndex];
            nextPictureBox.Location = SlideshowpictureBox.Location;
            nextPictureBox.BringToFront();

            // Add the next PictureBox to the form
            this.Controls.Add(nextPictureBox);

            // Create a timer to control the smooth fade effect
            System.Windows.Forms.Timer timerFade = new System.Windows.Forms.Timer();
            // Each 50 ms tick steps alpha. Fading in by 15 reaches 255 after 17 ticks (about 0.85
            // s), and fading out by 2 from 255 reaches 0 after 128 ticks (about 6.4 s).
            timerFade.Interval = 50; // Interval for smooth fade
            int alpha = 0; // Initial opacity is 0

            // Event handler to handle the fade effect
            timerFade.Tick += (sender, e) =>
            {
                // fadingOut is a form field, so the phase persists across ticks and across calls;
                // it is false at the start of each cycle, so every cycle begins by raising alpha.
                if (!fadingOut)
                {
                    alpha += 15;

                    if (alpha >= 255)
                    {
                        // Fully showing the next image
                        alpha = 255;
                        // The timer is stopped while the phase switches, then restarted for the
                        // fade-out half of the same cycle.
                        timerFade.Stop();

                        // The slideshow box takes over the next image and the temporary box is
                        // disposed, which leaves only SlideshowpictureBox for the fade-out.
                        SlideshowpictureBox.Image = nextPictureBox.Image;
                        nextPictureBox.Dispose();

                        fadingOut = true;
                        timerFade.Start();
                    }
                }
                else
                {
                    alpha -= 2;

                    if (alpha <= 0)
                    {
                        // Fully showing the current image
                        alpha = 0;
                        timerFade.Stop();
                        SlideshowpictureBox.BringToFront();

                        // Prepare for the next transition
                        fadingOut = false;
                        currentImageIndex = nextImageIndex;
                        // Wraps around the image list: with 3 images, the next index goes 1, 2, 0,
                        // 1.
                        nextImageIndex = (nextImageIndex + 1) % imageListSlideshow.Images.Count;

                        // Hands control back to timerSlideshow, whose tick calls AnimateNextImage
                        // again after its 5-second interval.
                        timerSlideshow.Start(); // Restart the slideshow timer
                    }
                }

                // Apply the opacity to the current image
                Image oldImage = SlideshowpictureBox.Image;
                // Both phases end here by redrawing the current index's image at the current
                // alpha; in the tick that ends the fade-in, this replaces the image assigned
                // above.
                SlideshowpictureBox.Image = ImageUtils.SetImageOpacity(imageListSlideshow.Images[currentImageIndex], alpha);
                // SetImageOpacity returns a new bitmap on every tick, so the bitmap it replaces is
                // disposed here to keep bitmaps from piling up.
                oldImage?.Dispose();
            };

            // Start the fade effect
            timerFade.Start();
        }

        /// <summary>
        /// Paints a gradient on Pictureboxpanel using a path built from panel1's bounds, going from
        /// semi-transparent black (alpha 150) at the center to fully transparent at the edge.
        /// </summary>
        private void Pictureboxpanel_Paint(object sender, PaintEventArgs e)
        {
            // Create a rectangular path covering the bounds of panel1
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // Set the rectangle to the bounds of panel1
                path.AddRectangle(this.panel1.Bounds);

                // Create a PathGradientBrush with the path
                using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path))
                {
                    // Define the colors of the gradient
                    brush.CenterColor = Color.FromArgb(150, Color.Black);
                    // A single surround color is used for every point on the rectangle's edge.
                    brush.SurroundColors = new Color[] { Color.Transparent };

                    // Fill the path with the gradient
                    e.Graphics.FillPath(brush, path);
                }
            }
        }

        private void timerDateTime_Tick(object sender, EventArgs e)
        {
            // hh is the 12-hour clock, so tt supplies AM or PM; the / separators and the AM/PM
            // text follow the current culture.
            lblDateTime.Text = DateTime.Now.ToString("yyyy/MM/dd (hh:mm:ss tt)");
        }

        public void initializeSystemConfigUtilities()
        {
            // A newly constructed criteria object is passed with nothing set. Every returned row
            // is walked, and rows whose mMetaField matches no case fall through to default and are
            // ignored.
            Vellaza.Solrenex.BusinessEntities.SystemConfigurationCriteria criteria = new Vellaza.Solrenex.BusinessEntities.SystemConfigurationCriteria();
            Vellaza.Solrenex.BusinessEntities.SystemConfigurationCollection system_configAllList = Vellaza.Solrenex.Bll.SystemConfigurationManager.GetList(criteria);

            // Rows are applied in list order, so if a field appears twice the later value wins.
            foreach (Vellaza.Solrenex.BusinessEntities.SystemConfiguration system_configAll in system_configAllList)
            {
                switch (system_configAll.mMetaField)
                {
                    case "system_name":
                        // Values are copied unchanged; nothing here parses or validates them.
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.system_name = system_configAll.mMetaValue;
                        break;
                    case "system_version":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.system_version = system_configAll.mMetaValue;
                        break;
                    case "system_backcolor":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.system_backcolor = system_configAll.mMetaValue;
                        break;
                    case "system_forecolor":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.system_forecolor = system_configAll.mMetaValue;
                        break;
                    case "system_font":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.system_font = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_back_color":
                        // Primary button settings are written to both settings stores. Secondary
                        // and tertiary ones go only to the Solrenex store.
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_back_color = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_back_color = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_fore_color":
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_fore_color = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_fore_color = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_font":
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_font = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_font = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_border_color":
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_border_color = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_border_color = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_border_size":
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_border_size = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_border_size = system_configAll.mMetaValue;
                        break;
                    case "primary_actionbutton_border_radius":
                        Vellaza.Pelnonix.Utilities.Properties.Settings.Default.primary_actionbutton_border_radius = system_configAll.mMetaValue;
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.primary_actionbutton_border_radius = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_back_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_back_color = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_fore_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_fore_color = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_font":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_font = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_border_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_border_color = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_border_size":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_border_size = system_configAll.mMetaValue;
                        break;
                    case "secondary_actionbutton_border_radius":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.secondary_actionbutton_border_radius = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_back_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_back_color = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_fore_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_fore_color = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_font":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_font = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_border_color":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_border_color = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_border_size":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_border_size = system_configAll.mMetaValue;
                        break;
                    case "tertiary_actionbutton_border_radius":
                        Vellaza.Solrenex.Utilities.Properties.Settings.Default.tertiary_actionbutton_border_radius = system_configAll.mMetaValue;
                        break;
                    default:
                        break;
                }
            }

            // Both stores are saved only after the whole list has been applied, so an exception
            // during the loop leaves the changes unsaved.
            Vellaza.Pelnonix.Utilities.Properties.Settings.Default.Save();
            Vellaza.Solrenex.Utilities.Properties.Settings.Default.Save();

        }
    }

    /// <summary>
    /// Draws a copy of an image with its alpha scaled by an opacity from 0 to 255; callers own the
    /// returned bitmap and must dispose it.
    /// </summary>
    public static class ImageUtils
    {
        // Method to apply opacity to an image
        public static Image SetImageOpacity(Image image, int opacity)
        {
            // A Bitmap created from a width and height uses a 32-bit ARGB format, so the scaled
            // alpha survives in the result.
            Bitmap bmp = new Bitmap(image.Width, image.Height);
            Graphics g = Graphics.FromImage(bmp);

            // Create a color matrix to adjust opacity
            System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix
            {
                Matrix33 = opacity / 255.0f // Set the opacity (alpha channel)
            };

            // Set the color matrix on the graphics
            using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                // ColorMatrix starts as the identity, so only Matrix33 changes, multiplying alpha
                // by opacity / 255: an opacity of 15 gives about 0.059, and 255 leaves alpha
                // unchanged.
                attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                // Draws the whole source image into the whole new bitmap at the same size,
                // applying the matrix to each pixel.
                g.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }

            // The Graphics is released before the bitmap is returned, since the caller needs only
            // the bitmap.
            g.Dispose();
            return bmp;
        }
    }
}
