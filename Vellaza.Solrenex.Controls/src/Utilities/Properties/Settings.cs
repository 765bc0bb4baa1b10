/*
 * Exposes the application's user-scoped settings as typed properties over the string-keyed store
 * of ApplicationSettingsBase. Each theme value is a string: colours in HTML notation, fonts in
 * FontConverter text, and border sizes as digits. ThemeUtil looks these up by building the key
 * from pieces and parses them each time it uses them, while the SMTP port and SSL flag are typed
 * int and bool. A setting that has no saved value falls back to its DefaultSettingValue text,
 * converted to the property's type.
 */
using System.Configuration;

namespace Vellaza.Solrenex.Utilities.Properties
{
    /// <summary>
    /// The system name and the theme that the splash copies from the system configuration and
    /// saves (user-scoped, so it can be written); the defaults are the shipped configuration's.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through it are thread-safe.
        /// Being static readonly, it is the one instance for the process, created when the class is
        /// first used.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller, ThemeUtil included, shares this instance, so a value set here is seen
        /// everywhere at once. It is written to storage only when Save is called on it.
        /// </summary>
        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// The string passed to the indexer must match the property name exactly, because
        /// ApplicationSettingsBase registers each setting under its property name.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Vellaza")]
        public string system_name { get { return (string)this["system_name"]; } set { this["system_name"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1.0")]
        public string system_version { get { return (string)this["system_version"]; } set { this["system_version"] = value; } }
        /// <summary>
        /// ThemeUtil parses this with ColorTranslator.FromHtml, so the value must be "#RRGGBB" or a
        /// colour name that FromHtml knows.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("#1C61A1")]
        public string system_backcolor { get { return (string)this["system_backcolor"]; } set { this["system_backcolor"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#FFFFFF")]
        public string system_forecolor { get { return (string)this["system_forecolor"]; } set { this["system_forecolor"] = value; } }
        /// <summary>
        /// This is parsed by FontConverter in invariant form: the family name, then the size with
        /// its unit.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Microsoft Sans Serif, 9pt")]
        public string system_font { get { return (string)this["system_font"]; } set { this["system_font"] = value; } }
        /// <summary>
        /// The primary, secondary and tertiary styles each have the same six keys: back_color,
        /// fore_color, font, border_color, border_size and border_radius. ThemeUtil builds the key
        /// as style + "_actionbutton_" + key, so a new style needs all six, named exactly this way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("#1C61A1")]
        public string primary_actionbutton_back_color { get { return (string)this["primary_actionbutton_back_color"]; } set { this["primary_actionbutton_back_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#FFFFFF")]
        public string primary_actionbutton_fore_color { get { return (string)this["primary_actionbutton_fore_color"]; } set { this["primary_actionbutton_fore_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("Microsoft Sans Serif, 9pt")]
        public string primary_actionbutton_font { get { return (string)this["primary_actionbutton_font"]; } set { this["primary_actionbutton_font"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#1C61A1")]
        public string primary_actionbutton_border_color { get { return (string)this["primary_actionbutton_border_color"]; } set { this["primary_actionbutton_border_color"] = value; } }
        /// <summary>
        /// This is kept as text and turned into a number by int.Parse in ThemeUtil, so a value such
        /// as "1.5" throws FormatException there.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public string primary_actionbutton_border_size { get { return (string)this["primary_actionbutton_border_size"]; } set { this["primary_actionbutton_border_size"] = value; } }
        /// <summary>
        /// The radius follows the same rule as the size: it must be whole-number text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public string primary_actionbutton_border_radius { get { return (string)this["primary_actionbutton_border_radius"]; } set { this["primary_actionbutton_border_radius"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#FFFFFF")]
        public string secondary_actionbutton_back_color { get { return (string)this["secondary_actionbutton_back_color"]; } set { this["secondary_actionbutton_back_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#1C61A1")]
        public string secondary_actionbutton_fore_color { get { return (string)this["secondary_actionbutton_fore_color"]; } set { this["secondary_actionbutton_fore_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("Microsoft Sans Serif, 9pt")]
        public string secondary_actionbutton_font { get { return (string)this["secondary_actionbutton_font"]; } set { this["secondary_actionbutton_font"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#1C61A1")]
        public string secondary_actionbutton_border_color { get { return (string)this["secondary_actionbutton_border_color"]; } set { this["secondary_actionbutton_border_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1")]
        public string secondary_actionbutton_border_size { get { return (string)this["secondary_actionbutton_border_size"]; } set { this["secondary_actionbutton_border_size"] = value; } }
        [UserScopedSetting, DefaultSettingValue("5")]
        public string secondary_actionbutton_border_radius { get { return (string)this["secondary_actionbutton_border_radius"]; } set { this["secondary_actionbutton_border_radius"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#F0F0F0")]
        public string tertiary_actionbutton_back_color { get { return (string)this["tertiary_actionbutton_back_color"]; } set { this["tertiary_actionbutton_back_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#000000")]
        public string tertiary_actionbutton_fore_color { get { return (string)this["tertiary_actionbutton_fore_color"]; } set { this["tertiary_actionbutton_fore_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("Microsoft Sans Serif, 9pt")]
        public string tertiary_actionbutton_font { get { return (string)this["tertiary_actionbutton_font"]; } set { this["tertiary_actionbutton_font"] = value; } }
        [UserScopedSetting, DefaultSettingValue("#A0A0A0")]
        public string tertiary_actionbutton_border_color { get { return (string)this["tertiary_actionbutton_border_color"]; } set { this["tertiary_actionbutton_border_color"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1")]
        public string tertiary_actionbutton_border_size { get { return (string)this["tertiary_actionbutton_border_size"]; } set { this["tertiary_actionbutton_border_size"] = value; } }
        [UserScopedSetting, DefaultSettingValue("5")]
        public string tertiary_actionbutton_border_radius { get { return (string)this["tertiary_actionbutton_border_radius"]; } set { this["tertiary_actionbutton_border_radius"] = value; } }
        // The SMTP server through which the sales documents are e-mailed.
        [UserScopedSetting, DefaultSettingValue("smtp.gmail.com")]
        public string smtp_host { get { return (string)this["smtp_host"]; } set { this["smtp_host"] = value; } }
        /// <summary>
        /// Because the property is typed int, the default text "587" is converted when the setting
        /// loads, and the getter unboxes an int.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("587")]
        public int smtp_port { get { return (int)this["smtp_port"]; } set { this["smtp_port"] = value; } }
        /// <summary>
        /// The default text "True" is converted to a bool when the setting loads.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool smtp_ssl { get { return (bool)this["smtp_ssl"]; } set { this["smtp_ssl"] = value; } }
    }
}
