using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Pelnonix.Utilities.Properties;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// Colours grids, tabs and buttons with the primary action-button theme that the splash saved
    /// in Settings ("#1C61A1"-style colours, "Microsoft Sans Serif, 9pt"-style fonts).
    /// </summary>
    public static class ThemeUtil
    {
        /// <summary>
        /// Background of the split containers (shows as the splitter line).
        /// </summary>
        public static Color back_color = Color.Gainsboro;

        private static Color PrimaryBackColor { get { return ColorTranslator.FromHtml(Settings.Default.primary_actionbutton_back_color); } }
        private static Color PrimaryForeColor { get { return ColorTranslator.FromHtml(Settings.Default.primary_actionbutton_fore_color); } }
        private static Font PrimaryFont { get { return (Font)new FontConverter().ConvertFromInvariantString(Settings.Default.primary_actionbutton_font); } }

        /// <summary>
        /// InitializeLayout handler body: headers in the theme colours.
        /// </summary>
        public static void UltraGridThemeColor(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Override.HeaderAppearance.BackColor = PrimaryBackColor;
            e.Layout.Override.HeaderAppearance.ForeColor = PrimaryForeColor;
        }

        public static void UltraMDIManagerThemeColor(UltraTabbedMdiManager manager)
        {
            manager.TabSettings.SelectedTabAppearance.BackColor = PrimaryBackColor;
            manager.TabSettings.SelectedTabAppearance.ForeColor = PrimaryForeColor;
            manager.TabSettings.ActiveTabAppearance.BackColor = PrimaryBackColor;
            manager.TabSettings.ActiveTabAppearance.ForeColor = PrimaryForeColor;
        }

        public static void PrimaryCustomButtonColorTheme(CustomButton button)
        {
            button.BackColor = button.BackgroundColor = PrimaryBackColor;
            button.ForeColor = button.TextColor = PrimaryForeColor;
            button.Font = PrimaryFont;
            button.BorderColor = ColorTranslator.FromHtml(Settings.Default.primary_actionbutton_border_color);
            button.BorderSize = int.Parse(Settings.Default.primary_actionbutton_border_size);
            button.BorderRadius = int.Parse(Settings.Default.primary_actionbutton_border_radius);
        }

        /// <summary>
        /// Gives every button under parent the theme; text casing is left as it is.
        /// </summary>
        public static void ControlsWithoutUpperCase(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is CustomButton) PrimaryCustomButtonColorTheme((CustomButton)c);
                else if (c is Button)
                {
                    c.BackColor = PrimaryBackColor;
                    c.ForeColor = PrimaryForeColor;
                    c.Font = PrimaryFont;
                }
                if (c.HasChildren) ControlsWithoutUpperCase(c);
            }
        }
    }
}
