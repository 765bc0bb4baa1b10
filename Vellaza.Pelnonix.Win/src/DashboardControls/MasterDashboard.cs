using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vellaza.Pelnonix.Win.Forms;

namespace Vellaza.Pelnonix.Win.DashboardControls
{
    public partial class MasterDashboard : Form
    {
        public Form ParentFormReference { get; set; }
        private List<UserControl> userControls = new List<UserControl>();
        private int currentIndex = 0;

        public MasterDashboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// User controls must exist before the buttons are built, because one button is created per
        /// control.
        /// </summary>
        private void MasterDashboard_Load(object sender, EventArgs e)
        {
            // Initialize user controls
            InitializeUserControls();

            // Initialize carousel buttons
            InitializeCarouselButtons();

            // Show the first user control by default
            UpdateCarouselButtons();
            ShowControlByIndex(0);
        }

        private void ShowCurrentControl()
        {
            if (currentIndex >= 0 && currentIndex < userControls.Count)
            {
                // Clearing detaches the previous panel without disposing it, so each control keeps
                // its state when shown again.
                Controlspanel.Controls.Clear();

                UserControl ucBrowser = userControls[currentIndex];
                // Always checks slot 1, not the current slot, so the task panel gets the parent
                // form reference whichever panel is shown.
                if (userControls[1] is TaskProcessUserControl ucTaskProcess)
                {
                    ucTaskProcess.ParentFormReference = this.ParentFormReference;
                }

                ucBrowser.Dock = DockStyle.Fill;
                Controlspanel.Controls.Add(ucBrowser);

                Controlspanel.BringToFront();

                // Update the label text to show the current control's custom name
                navigationlabel.Text = ucBrowser.Tag.ToString(); // Assuming 'tag' is the custom name
            }
            else
            {
                MessageBox.Show("Invalid index for userControls collection.");
            }
        }

        private void InitializeUserControls()
        {
            userControls.Add(new AccountingUserControl());
            userControls.Add(new TaskProcessUserControl());
            userControls.Add(new StatisticsUserControl());
        }

        private void InitializeCarouselButtons()
        {
            BottomPanel.Controls.Clear();

            for (int i = 0; i < userControls.Count; i++)
            {
                // The copy keeps each handler bound to its own index; capturing the loop variable
                // would leave every button with the final value.
                int index = i; // Capture the current index

                Button button = new Button
                {
                    Text = (i + 1).ToString(),
                    Size = new Size(30, 30)
                };

                button.Click += (sender, e) =>
                {
                    currentIndex = index; // Update the current index
                    ShowCurrentControl();
                    UpdateCarouselButtons();
                };

                BottomPanel.Controls.Add(button);
            }

            // Initial update of button colors
            UpdateCarouselButtons();
            UpdateButtonPositions();

            // Add Resize event handler for BottomPanel
            BottomPanel.Resize += (sender, e) =>
            {
                // Update button positions when the BottomPanel is resized
                UpdateButtonPositions();
            };
        }

        private void UpdateButtonPositions()
        {
            // Arrange the buttons horizontally and center them within the bottom panel
            int totalWidth = BottomPanel.Controls.Count * 30 + (BottomPanel.Controls.Count - 1) * 5;
            int x = (BottomPanel.Width - totalWidth) / 2;
            int y = 5; // Vertical position

            int offsetX = x; // Initial offset for the first button

            // The cast assumes BottomPanel holds only buttons; any other control makes this loop
            // throw.
            foreach (Button button in BottomPanel.Controls)
            {
                button.Location = new Point(offsetX, y);
                offsetX += button.Width + 5; // Add spacing between buttons
            }
        }

        private void UpdateCarouselButtons()
        {
            // Change the BackColor and ForeColor properties to update the button node colors
            foreach (Control control in BottomPanel.Controls)
            {
                if (control is Button button)
                {
                    button.BackColor = SystemColors.Control; // Default color
                    button.ForeColor = SystemColors.ControlText; // Default color
                }
            }

            // Highlight the current user control's button
            if (currentIndex >= 0 && currentIndex < BottomPanel.Controls.Count)
            {
                // Assumes the button at position i belongs to userControls[i], which holds while
                // InitializeCarouselButtons is the only code adding to BottomPanel.
                Button currentButton = (Button)BottomPanel.Controls[currentIndex];
                currentButton.BackColor = SystemColors.Highlight; // Highlighted color
                currentButton.ForeColor = SystemColors.HighlightText; // Highlighted text color

                // Bring BottomPanel to the front of the form
                BottomPanel.Parent = this;
                BottomPanel.BackColor = Color.WhiteSmoke;
                BottomPanel.BringToFront();
            }
            else
            {
                MessageBox.Show("Invalid index for BottomPanel.Controls collection.");
            }
        }

        /// <summary>
        /// Entry point for switching panels from outside; an out-of-range index shows a message and
        /// leaves the current panel in place.
        /// </summary>
        public void ShowControlByIndex(int index)
        {
            if (index >= 0 && index < userControls.Count)
            {
                currentIndex = index;
                ShowCurrentControl();
                UpdateCarouselButtons();
            }
            else
            {
                MessageBox.Show("Invalid index for userControls collection.");
            }
        }
    }

}
