/*
 * A dialog for choosing a month, a recurrence type and a day number, which fetches the recurring
 * dates in that range and lists them for the caller. On load, the year and month are filled in,
 * which raises the month handler that sets the start and end pickers. Picking a type enables or
 * clears the day box. Search builds the criteria from the pickers, the type text and the day,
 * stores the result in items and binds it to the grid. Confirm sets m_Confirm and closes only when
 * the grid has rows, so the caller reads items only after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Bll;
using DataTable = System.Data.DataTable;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Utilities
{
    public class DateRangeRecurringForm : Form
    {
        private Panel panel12;
        private Button Searchbutton;
        private TextBox YeartextBox;
        private Panel panel13;
        private Label label23;
        private Label label28;
        private Label label24;
        private Label label26;
        private ComboBox MonthcomboBox;
        private DateTimePicker EndDatedateTimePicker;
        private DateTimePicker StartDatedateTimePicker;
        private ComboBox CutOffcomboBox;
        private TextBox DayNotextBox;
        private UltraGrid ultraGrid1;
        private Panel panel1;
        private Button btnAdd;
        private IContainer components = null;

        #region Initialization
        public DateRangeRecurringForm()
        {
            InitializeComponent();
        }
        #endregion

        #region "Global Declaration"
        /// <summary>
        /// True only after Confirm is pressed with at least one row listed, so the caller should
        /// read items only when this is set.
        /// </summary>
        public bool m_Confirm { get; set; }
        #endregion
        /// <summary>
        /// Only a month change sets the range. Editing the year box alone leaves the pickers
        /// unchanged until a month is picked again.
        /// </summary>
        private void MonthcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intMonth = MonthcomboBox.SelectedIndex + 1;
            // An empty or non-numeric year, or one the pickers cannot show (below 1900 or above
            // 9998), leaves the range as it was.
            int intYear;
            if (!int.TryParse(YeartextBox.Text, out intYear) || intYear < 1900 || intYear > 9998)
                return;
            // Selected index 2 gives month 3 and the date of the first of that month in the given
            // year.
            DateTime startDate = new DateTime(intYear, intMonth, 1);
            // For the current or a past month the start moves to the server's today, so earlier
            // days are not offered.
            if (UserManager.GetServerDateTime().Date > startDate)
            {
                startDate = UserManager.GetServerDateTime().Date;
            }
            StartDatedateTimePicker.Value = startDate;
            // When the start is the first, the end is that month's last day. When the start is the
            // 10th, the end is the 9th of the next month.
            EndDatedateTimePicker.Value = startDate.AddMonths(1).AddDays(-1);
            
        }

        private void DateRangeRecurringForm_Load(object sender, EventArgs e)
        {
            // The year must be filled in before the month text is set, because selecting the month
            // raises the month handler, which parses this text.
            YeartextBox.Text = UserManager.GetServerDateTime().Year.ToString();
            // The month is selected by matching this name against the list text, so the name from
            // the current culture must equal one of the entries for the handler to run.
            MonthcomboBox.Text = UserManager.GetServerDateTime().ToString("MMMM");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intCutOff = CutOffcomboBox.SelectedIndex + 1;
            // Every type change resets the box to "0". That lets Search parse a day number for
            // types that do not use one.
            DayNotextBox.Enabled = false;
            DayNotextBox.Text = "0";
            // Index 2 plus one is 3, "Every month with specified day", the only type that takes a
            // day number. Other types send 0.
            if (intCutOff == 3)
                DayNotextBox.Enabled = true;
        }

        private void Searchbutton_Click(object sender, EventArgs e)
        {
            if (CutOffcomboBox.Text == string.Empty)
            {
                MessageUtil.Message("Please select type");
                return;
            }
            
            AccountsPayableCriteria inlFilter = new AccountsPayableCriteria();
            // Date drops any time part, so a range picked on the same day still covers that whole
            // day.
            inlFilter.mStartDate = StartDatedateTimePicker.Value.Date;
            inlFilter.mEndDate = EndDatedateTimePicker.Value.Date;
            // The criteria carry the type's display text, not its index.
            inlFilter.mOptionType = CutOffcomboBox.Text;
            int intDayNo;
            // An empty box stops the search, for example when type 3 is chosen and the user clears
            // the zero.
            if (!int.TryParse(DayNotextBox.Text, out intDayNo))
            {
                MessageUtil.Message("Please enter day number");
                return;
            }
            inlFilter.mDayAges = intDayNo;
            // Each search replaces the previous list rather than adding to it.
            items  = AccountsPayableManager.GetRecurringDateByRange(inlFilter);
            ultraGrid1.SetDataBinding(items,null,true);
            ultraGrid1.Refresh();
        }

        private void DayNotextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            ControlUtil.TextBoxNumericInt_KeyPress(sender, e);
        }

        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            ThemeUtil.UltraGridThemeColor(sender, e);
        }

        /// <summary>
        /// Holds the most recent search result. The grid is bound to this same collection, and the
        /// caller reads it after m_Confirm is set.
        /// </summary>
        public AccountsPayableCollection items = new AccountsPayableCollection();
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // When the search found nothing, m_Confirm stays false and the form stays open.
            if (ultraGrid1.Rows.Count == 0)
            {
                MessageUtil.Message("No date record found");
                return;
            }
            m_Confirm = true;
            this.Close();
        }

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
        /// The start picker is disabled here, so only the month handler changes it, while the end
        /// picker stays editable. The month list order makes index plus one the month number. The
        /// type list order puts the specified-day type at index plus one equal to 3. The grid
        /// declares a single Date column over mDateCreated, formatted with the weekday and full
        /// month name.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("ICD", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("mDateCreated");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.panel12 = new Panel();
            this.CutOffcomboBox = new ComboBox();
            this.Searchbutton = new Button();
            this.DayNotextBox = new TextBox();
            this.YeartextBox = new TextBox();
            this.panel13 = new Panel();
            this.label23 = new Label();
            this.label28 = new Label();
            this.label24 = new Label();
            this.label26 = new Label();
            this.MonthcomboBox = new ComboBox();
            this.EndDatedateTimePicker = new DateTimePicker();
            this.StartDatedateTimePicker = new DateTimePicker();
            this.ultraGrid1 = new UltraGrid();
            this.panel1 = new Panel();
            this.btnAdd = new Button();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            ((ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.CutOffcomboBox);
            this.panel12.Controls.Add(this.Searchbutton);
            this.panel12.Controls.Add(this.DayNotextBox);
            this.panel12.Controls.Add(this.YeartextBox);
            this.panel12.Controls.Add(this.panel13);
            this.panel12.Controls.Add(this.MonthcomboBox);
            this.panel12.Controls.Add(this.EndDatedateTimePicker);
            this.panel12.Controls.Add(this.StartDatedateTimePicker);
            this.panel12.Dock = DockStyle.Top;
            this.panel12.Location = new Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(444, 127);
            this.panel12.TabIndex = 130;
            // 
            // CutOffcomboBox
            // 
            this.CutOffcomboBox.FormattingEnabled = true;
            this.CutOffcomboBox.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Every month with specified day",
            "Every 15th and lastday of the month",
            "Every end of the month"});
            this.CutOffcomboBox.Location = new Point(110, 67);
            this.CutOffcomboBox.Name = "CutOffcomboBox";
            this.CutOffcomboBox.Size = new Size(248, 21);
            this.CutOffcomboBox.TabIndex = 396;
            this.CutOffcomboBox.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // Searchbutton
            // 
            this.Searchbutton.BackColor = Color.FromArgb(28, 97, 161);
            this.Searchbutton.FlatStyle = FlatStyle.Flat;
            this.Searchbutton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Searchbutton.ForeColor = Color.WhiteSmoke;
            this.Searchbutton.Location = new Point(361, 89);
            this.Searchbutton.Name = "Searchbutton";
            this.Searchbutton.Size = new Size(77, 29);
            this.Searchbutton.TabIndex = 394;
            this.Searchbutton.Text = "Search";
            this.Searchbutton.UseVisualStyleBackColor = false;
            this.Searchbutton.Click += new EventHandler(this.Searchbutton_Click);
            // 
            // DayNotextBox
            // 
            this.DayNotextBox.Location = new Point(110, 94);
            this.DayNotextBox.Name = "DayNotextBox";
            this.DayNotextBox.Size = new Size(120, 20);
            this.DayNotextBox.TabIndex = 395;
            this.DayNotextBox.KeyPress += new KeyPressEventHandler(this.DayNotextBox_KeyPress);
            // 
            // YeartextBox
            // 
            this.YeartextBox.Location = new Point(238, 11);
            this.YeartextBox.Name = "YeartextBox";
            this.YeartextBox.Size = new Size(120, 20);
            this.YeartextBox.TabIndex = 300;
            // 
            // panel13
            // 
            this.panel13.BackColor = SystemColors.ControlLight;
            this.panel13.Controls.Add(this.label23);
            this.panel13.Controls.Add(this.label28);
            this.panel13.Controls.Add(this.label24);
            this.panel13.Controls.Add(this.label26);
            this.panel13.Dock = DockStyle.Left;
            this.panel13.Location = new Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(104, 127);
            this.panel13.TabIndex = 299;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new Point(66, 70);
            this.label23.Name = "label23";
            this.label23.Size = new Size(35, 13);
            this.label23.TabIndex = 144;
            this.label23.Text = "Type:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new Point(55, 97);
            this.label28.Name = "label28";
            this.label28.Size = new Size(46, 13);
            this.label28.TabIndex = 143;
            this.label28.Text = "Day No:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new Point(66, 39);
            this.label24.Name = "label24";
            this.label24.Size = new Size(34, 13);
            this.label24.TabIndex = 141;
            this.label24.Text = "Date:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new Point(60, 13);
            this.label26.Name = "label26";
            this.label26.Size = new Size(41, 13);
            this.label26.TabIndex = 139;
            this.label26.Text = "Month:";
            // 
            // MonthcomboBox
            // 
            this.MonthcomboBox.FormattingEnabled = true;
            this.MonthcomboBox.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.MonthcomboBox.Location = new Point(110, 10);
            this.MonthcomboBox.Name = "MonthcomboBox";
            this.MonthcomboBox.Size = new Size(121, 21);
            this.MonthcomboBox.TabIndex = 115;
            this.MonthcomboBox.SelectedIndexChanged += new EventHandler(this.MonthcomboBox_SelectedIndexChanged);
            // 
            // EndDatedateTimePicker
            // 
            this.EndDatedateTimePicker.CustomFormat = "MM-dd-yy";
            this.EndDatedateTimePicker.Format = DateTimePickerFormat.Custom;
            this.EndDatedateTimePicker.Location = new Point(238, 37);
            this.EndDatedateTimePicker.Name = "EndDatedateTimePicker";
            this.EndDatedateTimePicker.ShowCheckBox = true;
            this.EndDatedateTimePicker.Size = new Size(120, 20);
            this.EndDatedateTimePicker.TabIndex = 112;
            // 
            // StartDatedateTimePicker
            // 
            this.StartDatedateTimePicker.CustomFormat = "MM-dd-yy";
            this.StartDatedateTimePicker.Enabled = false;
            this.StartDatedateTimePicker.Format = DateTimePickerFormat.Custom;
            this.StartDatedateTimePicker.Location = new Point(110, 37);
            this.StartDatedateTimePicker.Name = "StartDatedateTimePicker";
            this.StartDatedateTimePicker.ShowCheckBox = true;
            this.StartDatedateTimePicker.Size = new Size(120, 20);
            this.StartDatedateTimePicker.TabIndex = 110;
            // 
            // ultraGrid1
            // 
            appearance1.BackColor = SystemColors.Window;
            appearance1.BorderColor = SystemColors.InactiveCaption;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Format = "dddd, MMMM dd, yyyy";
            ultraGridColumn1.Header.Caption = "Date";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new Size(280, 21);
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1});
            ultraGridBand1.UseRowLayout = true;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = SystemColors.Window;
            appearance5.ForeColor = SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = SystemColors.Highlight;
            appearance6.ForeColor = SystemColors.HighlightText;
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance7.BackColor = SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = Color.Silver;
            appearance8.TextTrimming = TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
            this.ultraGrid1.DisplayLayout.Override.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Contains;
            this.ultraGrid1.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            appearance9.BackColor = SystemColors.Control;
            appearance9.BackColor2 = SystemColors.ControlDark;
            appearance9.BackGradientAlignment = GradientAlignment.Element;
            appearance9.BackGradientStyle = GradientStyle.Horizontal;
            appearance9.BorderColor = SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = SystemColors.Window;
            appearance11.BorderColor = Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance12.BackColor = SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGrid1.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new Point(0, 127);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new Size(444, 278);
            this.ultraGrid1.TabIndex = 131;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 405);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(444, 35);
            this.panel1.TabIndex = 132;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.FromArgb(28, 97, 161);
            this.btnAdd.Dock = DockStyle.Left;
            this.btnAdd.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = Color.WhiteSmoke;
            this.btnAdd.Location = new Point(0, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(150, 35);
            this.btnAdd.TabIndex = 239;
            this.btnAdd.Text = "CONFIRM";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // DateRangeRecurringForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 440);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DateRangeRecurringForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recurring Form";
            this.Load += new EventHandler(this.DateRangeRecurringForm_Load);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
