namespace Vellaza.Pelnonix.Win
{
    partial class LoadingForm
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.LoadingprogressBar = new System.Windows.Forms.ProgressBar();
            this.lblFileName = new System.Windows.Forms.Label();
            this.ClosepictureBox = new System.Windows.Forms.PictureBox();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.imageListSlideshow = new System.Windows.Forms.ImageList(this.components);
            this.timerImagelist = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.Pictureboxpanel = new System.Windows.Forms.Panel();
            this.SlideshowpictureBox = new System.Windows.Forms.PictureBox();
            this.timerDateTime = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClosepictureBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.Pictureboxpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SlideshowpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LoadingprogressBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 397);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(823, 5);
            this.panel1.TabIndex = 0;
            // 
            // LoadingprogressBar
            // 
            this.LoadingprogressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingprogressBar.Location = new System.Drawing.Point(0, 0);
            this.LoadingprogressBar.Name = "LoadingprogressBar";
            this.LoadingprogressBar.Size = new System.Drawing.Size(823, 5);
            this.LoadingprogressBar.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.ForeColor = System.Drawing.Color.White;
            this.lblFileName.Location = new System.Drawing.Point(2, 379);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(66, 14);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "Loading...";
            // 
            // ClosepictureBox
            // 
            this.ClosepictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ClosepictureBox.Image = ((System.Drawing.Image)(resources.GetObject("ClosepictureBox.Image")));
            this.ClosepictureBox.Location = new System.Drawing.Point(766, 12);
            this.ClosepictureBox.Name = "ClosepictureBox";
            this.ClosepictureBox.Size = new System.Drawing.Size(40, 32);
            this.ClosepictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ClosepictureBox.TabIndex = 2;
            this.ClosepictureBox.TabStop = false;
            this.ClosepictureBox.Click += new System.EventHandler(this.ClosepictureBox_Click);
            // 
            // lblDateTime
            // 
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F);
            this.lblDateTime.ForeColor = System.Drawing.Color.White;
            this.lblDateTime.Location = new System.Drawing.Point(2, 3);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(157, 14);
            this.lblDateTime.TabIndex = 4;
            this.lblDateTime.Text = "yyyy/MM/dd (hh:mm:ss tt)";
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageListSlideshow
            // 
            this.imageListSlideshow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSlideshow.ImageStream")));
            this.imageListSlideshow.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSlideshow.Images.SetKeyName(0, "vellazaLogo900x3000.jpg");
            this.imageListSlideshow.Images.SetKeyName(1, "Accounting background.png");
            this.imageListSlideshow.Images.SetKeyName(2, "03_pelnoNix_logo_v1_bordered.png");
            // 
            // timerImagelist
            // 
            this.timerImagelist.Interval = 1000;
            this.timerImagelist.Tick += new System.EventHandler(this.timerImagelist_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel2.Controls.Add(this.lblFileName);
            this.panel2.Controls.Add(this.Pictureboxpanel);
            this.panel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(823, 402);
            this.panel2.TabIndex = 6;
            // 
            // Pictureboxpanel
            // 
            this.Pictureboxpanel.BackColor = System.Drawing.Color.White;
            this.Pictureboxpanel.Controls.Add(this.SlideshowpictureBox);
            this.Pictureboxpanel.Location = new System.Drawing.Point(364, 58);
            this.Pictureboxpanel.Name = "Pictureboxpanel";
            this.Pictureboxpanel.Size = new System.Drawing.Size(386, 236);
            this.Pictureboxpanel.TabIndex = 1;
            this.Pictureboxpanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Pictureboxpanel_Paint);
            // 
            // SlideshowpictureBox
            // 
            this.SlideshowpictureBox.BackColor = System.Drawing.Color.Transparent;
            this.SlideshowpictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SlideshowpictureBox.Image = ((System.Drawing.Image)(resources.GetObject("SlideshowpictureBox.Image")));
            this.SlideshowpictureBox.Location = new System.Drawing.Point(0, 0);
            this.SlideshowpictureBox.Name = "SlideshowpictureBox";
            this.SlideshowpictureBox.Size = new System.Drawing.Size(386, 236);
            this.SlideshowpictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.SlideshowpictureBox.TabIndex = 0;
            this.SlideshowpictureBox.TabStop = false;
            // 
            // timerDateTime
            // 
            this.timerDateTime.Enabled = true;
            this.timerDateTime.Interval = 1000;
            this.timerDateTime.Tick += new System.EventHandler(this.timerDateTime_Tick);
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.ClientSize = new System.Drawing.Size(823, 402);
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.ClosepictureBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoadingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoadingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadingForm_FormClosing);
            this.Load += new System.EventHandler(this.LoadingForm_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClosepictureBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.Pictureboxpanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SlideshowpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar LoadingprogressBar;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.PictureBox ClosepictureBox;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.ImageList imageListSlideshow;
        private System.Windows.Forms.Timer timerImagelist;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox SlideshowpictureBox;
        private System.Windows.Forms.Panel Pictureboxpanel;
        private System.Windows.Forms.Timer timerDateTime;
    }
}
