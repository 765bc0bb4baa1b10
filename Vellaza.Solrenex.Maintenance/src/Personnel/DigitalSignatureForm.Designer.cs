using Vellaza.Pelnonix.Utilities.CustomControls;

namespace Vellaza.Solrenex.Maintenance.Personnel
{
    partial class DigitalSignatureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Savebutton = new CustomButton();
            this.signaturePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // Savebutton
            // 
            this.Savebutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.Savebutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Savebutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Savebutton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Savebutton.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Savebutton.Location = new System.Drawing.Point(0, 490);
            this.Savebutton.Name = "Savebutton";
            this.Savebutton.Size = new System.Drawing.Size(850, 23);
            this.Savebutton.TabIndex = 16;
            this.Savebutton.Text = "&Save";
            this.Savebutton.UseVisualStyleBackColor = false;
            this.Savebutton.Click += new System.EventHandler(this.Savebutton_Click);
            // 
            // signaturePanel
            // 
            this.signaturePanel.BackColor = System.Drawing.Color.White;
            this.signaturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signaturePanel.Location = new System.Drawing.Point(0, 0);
            this.signaturePanel.Name = "signaturePanel";
            this.signaturePanel.Size = new System.Drawing.Size(850, 490);
            this.signaturePanel.TabIndex = 17;
            this.signaturePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.signaturePanel_MouseMove);
            // 
            // DigitalSignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 513);
            this.Controls.Add(this.signaturePanel);
            this.Controls.Add(this.Savebutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitalSignatureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Digital Signature";
            this.ResumeLayout(false);

        }

        #endregion
        private CustomButton Savebutton;
        private System.Windows.Forms.Panel signaturePanel; // Panel for the signature area
    }
}
