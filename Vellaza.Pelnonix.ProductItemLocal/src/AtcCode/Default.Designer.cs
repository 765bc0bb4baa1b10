using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Controls;

namespace Vellaza.Pelnonix.ProductItemLocal.AtcCode
{
    public partial class Default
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

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.ultraGrid1 = new UltraGrid();
            this.pagingControl1 = new Paging();
            this.leftArrow1 = new LeftArrow();
            this.rightArrow1 = new RightArrow();
            this.icrudButton1 = new ICRUDButton();
            this.panel1 = new Panel();
            this.Idlabel = new Label();
            this.label1 = new Label();
            this.NametextBox = new TextBox();
            this.label2 = new Label();
            this.PercentagetextBox = new TextBox();
            this.SuspendLayout();

            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new Size(900, 520);
            this.splitContainer1.SplitterDistance = 450;
            DesignerLayout.Columns(this.ultraGrid1, "", "mId", "", "mName", "Name", "mPercentage", "Percentage");
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.pagingControl1.Name = "pagingControl1";
            this.pagingControl1.Dock = DockStyle.Bottom;
            this.leftArrow1.Name = "leftArrow1";
            this.leftArrow1.Dock = DockStyle.Right;
            this.leftArrow1.Width = 20;
            this.splitContainer1.Panel1.Controls.AddRange(new Control[] { this.ultraGrid1, this.leftArrow1, this.pagingControl1 });

            this.rightArrow1.Name = "rightArrow1";
            this.rightArrow1.Dock = DockStyle.Left;
            this.rightArrow1.Width = 20;
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            this.panel1.Controls.Add(this.Idlabel);
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new Size(300, 20);
            this.PercentagetextBox.Name = "PercentagetextBox";
            this.PercentagetextBox.Size = new Size(80, 20);
            DesignerLayout.Field(this.panel1, 0, 0, this.label1, "Name:", this.NametextBox);
            DesignerLayout.Field(this.panel1, 0, 1, this.label2, "Percentage:", this.PercentagetextBox);
            this.icrudButton1.Name = "icrudButton1";
            this.icrudButton1.Location = new Point(this.PercentagetextBox.Left, this.PercentagetextBox.Bottom + 10);
            this.panel1.Controls.Add(this.icrudButton1);
            this.splitContainer1.Panel2.Controls.AddRange(new Control[] { this.panel1, this.rightArrow1 });

            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.DoubleClickRow += new DoubleClickRowEventHandler(this.ultraGrid1_DoubleClickRow);
            this.ultraGrid1.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
            this.pagingControl1._FillGrid += new System.EventHandler(this.pagingControl1__FillGrid);
            this.pagingControl1._FirstRecord += new System.EventHandler(this.pagingControl1__FirstRecord);
            this.pagingControl1._PreviousRecord += new System.EventHandler(this.pagingControl1__PreviousRecord);
            this.pagingControl1._NextRecord += new System.EventHandler(this.pagingControl1__NextRecord);
            this.pagingControl1._LastRecord += new System.EventHandler(this.pagingControl1__LastRecord);
            this.leftArrow1._ExpandPanel += new System.EventHandler(this.leftArrow1__ExpandPanel);
            this.rightArrow1._HidePanel += new System.EventHandler(this.rightArrow1__HidePanel);
            this.icrudButton1._SaveRecord += new System.EventHandler(this.icrudButton1__SaveRecord);
            this.icrudButton1._CancelTransaction += new System.EventHandler(this.icrudButton1__CancelTransaction);
            this.PercentagetextBox.KeyPress += new KeyPressEventHandler(this.PercentagetextBox_KeyPress);

            this.ClientSize = new Size(900, 520);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Default";
            this.Text = "ATC Code";
            this.Load += new System.EventHandler(this.Default_Load);
            this.ResumeLayout(false);
        }

        private SplitContainer splitContainer1;
        private UltraGrid ultraGrid1;
        private Paging pagingControl1;
        private LeftArrow leftArrow1;
        private RightArrow rightArrow1;
        private ICRUDButton icrudButton1;
        private Panel panel1;
        private Label Idlabel;
        private Label label1;
        private TextBox NametextBox;
        private Label label2;
        private TextBox PercentagetextBox;
    }
}
