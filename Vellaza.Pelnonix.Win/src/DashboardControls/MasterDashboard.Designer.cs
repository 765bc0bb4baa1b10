namespace Vellaza.Pelnonix.Win.DashboardControls
{
    partial class MasterDashboard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterDashboard));
            panel9 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            navigationlabel = new System.Windows.Forms.Label();
            panel11 = new System.Windows.Forms.Panel();
            label8 = new System.Windows.Forms.Label();
            Controlspanel = new System.Windows.Forms.Panel();
            BottomPanel = new System.Windows.Forms.Panel();
            panel9.SuspendLayout();
            SuspendLayout();
            // 
            // panel9
            // 
            panel9.BackColor = System.Drawing.Color.White;
            panel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel9.Controls.Add(label1);
            panel9.Controls.Add(navigationlabel);
            panel9.Controls.Add(panel11);
            panel9.Controls.Add(label8);
            panel9.Dock = System.Windows.Forms.DockStyle.Top;
            panel9.Location = new System.Drawing.Point(0, 0);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(1037, 52);
            panel9.TabIndex = 5;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(185, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 15);
            label1.TabIndex = 3;
            label1.Text = ">   Dashboard   >";
            // 
            // navigationlabel
            // 
            navigationlabel.AutoSize = true;
            navigationlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            navigationlabel.Location = new System.Drawing.Point(291, 17);
            navigationlabel.Name = "navigationlabel";
            navigationlabel.Size = new System.Drawing.Size(17, 15);
            navigationlabel.TabIndex = 2;
            navigationlabel.Text = "{}";
            // 
            // panel11
            // 
            panel11.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel11.BackgroundImage");
            panel11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            panel11.Location = new System.Drawing.Point(10, 6);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(35, 36);
            panel11.TabIndex = 1;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label8.ForeColor = System.Drawing.Color.FromArgb(28, 97, 161);
            label8.Location = new System.Drawing.Point(51, 17);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(128, 16);
            label8.TabIndex = 0;
            label8.Text = "pelnoNix Dashboard";
            // 
            // Controlspanel
            // 
            Controlspanel.AutoScroll = true;
            Controlspanel.BackColor = System.Drawing.Color.WhiteSmoke;
            Controlspanel.Dock = System.Windows.Forms.DockStyle.Fill;
            Controlspanel.Location = new System.Drawing.Point(0, 52);
            Controlspanel.Name = "Controlspanel";
            Controlspanel.Size = new System.Drawing.Size(1037, 572);
            Controlspanel.TabIndex = 6;
            // 
            // BottomPanel
            // 
            BottomPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            BottomPanel.Location = new System.Drawing.Point(0, 624);
            BottomPanel.Name = "BottomPanel";
            BottomPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            BottomPanel.Size = new System.Drawing.Size(1037, 43);
            BottomPanel.TabIndex = 7;
            // 
            // MasterDashboard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1037, 667);
            Controls.Add(Controlspanel);
            Controls.Add(BottomPanel);
            Controls.Add(panel9);
            Name = "MasterDashboard";
            Text = "Dashboard";
            Load += MasterDashboard_Load;
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel Controlspanel;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Label navigationlabel;
        private System.Windows.Forms.Label label1;
    }
}
