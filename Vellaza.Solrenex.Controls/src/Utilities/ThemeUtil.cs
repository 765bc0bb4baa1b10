/*
 * Applies the saved action-button theme to controls. Each public entry point picks a style name,
 * then ButtonTheme, or the grid handler, reads that style's values from Settings.Default by a
 * built key and converts them on every call. A theme change saved in Settings therefore shows on
 * any control themed after it. ButtonControls walks a container's whole control tree, so buttons
 * nested inside panels are themed too.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.Utilities.CustomControls;
using Vellaza.Solrenex.Utilities.Properties;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// Colours grids and buttons with the primary, secondary or tertiary action-button theme that
    /// the splash saved in Settings.
    /// </summary>
    public static class ThemeUtil
    {
        /// <summary>
        /// Builds the settings key; for example, "secondary" and "border_size" give
        /// "secondary_actionbutton_border_size". An unknown style or key makes the settings indexer
        /// throw.
        /// </summary>
        private static string Setting(string style, string key) { return (string)Settings.Default[style + "_actionbutton_" + key]; }
        /// <summary>
        /// FromHtml reads "#RRGGBB"; for example, "#1C61A1" gives red 28, green 97 and blue 161.
        /// </summary>
        private static Color SettingColor(string style, string key) { return ColorTranslator.FromHtml(Setting(style, key)); }

        /// <summary>
        /// InitializeLayout handler body: headers in the primary colours.
        /// </summary>
        public static void UltraGridThemeColor(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Override.HeaderAppearance.BackColor = SettingColor("primary", "back_color");
            e.Layout.Override.HeaderAppearance.ForeColor = SettingColor("primary", "fore_color");
        }

        public static void PrimaryCustomButtonColorTheme(CustomButton button) { ButtonTheme(button, "primary"); }
        public static void TertiaryCustomButtonColorTheme(CustomButton button) { ButtonTheme(button, "tertiary"); }

        /// <summary>
        /// Every button under panel gets the primary theme.
        /// </summary>
        public static void Controls(Control panel) { ButtonControls(panel, "primary"); }
        public static void SecondaryButtonControls(Control panel) { ButtonControls(panel, "secondary"); }
        public static void TertiaryButtonControls(Control panel) { ButtonControls(panel, "tertiary"); }

        private static void ButtonControls(Control parent, string style)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button) ButtonTheme((Button)c, style);
                // The recursion goes into every control that has children, a Button included, and
                // themes a button before visiting its children.
                if (c.HasChildren) ButtonControls(c, style);
            }
        }

        private static void ButtonTheme(Button button, string style)
        {
            button.BackColor = SettingColor(style, "back_color");
            button.ForeColor = SettingColor(style, "fore_color");
            // A new Font is built on each call from the invariant-form text held in the setting.
            button.Font = (Font)new FontConverter().ConvertFromInvariantString(Setting(style, "font"));
            CustomButton custom = button as CustomButton;
            // Plain Buttons get only colours and a font; the border values apply to CustomButton
            // alone.
            if (custom == null) return;
            custom.BorderColor = SettingColor(style, "border_color");
            // int.Parse throws FormatException when the stored text is not a whole number.
            custom.BorderSize = int.Parse(Setting(style, "border_size"));
            custom.BorderRadius = int.Parse(Setting(style, "border_radius"));
        }
    }
}
