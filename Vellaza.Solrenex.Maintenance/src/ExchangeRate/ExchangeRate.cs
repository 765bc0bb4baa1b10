/*
 * Describes the exchange-rate module to the plugin host: a fixed name, grouping keys, an image
 * path and a module id, plus the form the module opens.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Maintenance.ExchangeRate
{
    /// <summary>
    /// The exchange-rate module; the main window also shows its form as a dialog at sign-in when
    /// no rate is dated today.
    /// </summary>
    public class ExchangeRate : IPlugin
    {
        #region Public Property

        private IPluginHost myPluginHost = null;

        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        private string myPluginName = "Exchange Rate";
        public string mName
        {
            get { return myPluginName; }
        }

        private string myPluginAuthor = "Plugin Author";
        public string mAuthor
        {
            get { return myPluginAuthor; }
        }

        private string myPluginDescription = "This module is the area ExchangeRate form";
        public string mDescription
        {
            get { return myPluginDescription; }
        }

        private string myPluginVersion = "1.0.0";
        public string mVersion
        {
            get { return myPluginVersion; }
        }

        private string myGroupKey = "Maintenance";
        public string mGroupKey
        {
            get { return myGroupKey; }
        }

        private string myItemKey = "ExchangeRate";
        public string mItemKey
        {
            get { return myItemKey; }
        }

        private string myImageName = "images\\ChartOfAccount.png";
        public string mImageName
        {
            get { return myImageName; }
        }

        /// <summary>
        /// The module id is the ExchangeRate member of the Modules enumeration, converted to its
        /// integer value.
        /// </summary>
        private int myModuleId = Convert.ToInt32(BusinessEntities.Modules.ExchangeRate);
        public int mModuleId
        {
            get { return myModuleId; }
        }

        /// <summary>
        /// A form is created as soon as the plugin is constructed, and until Initialize runs it has
        /// no PluginHost or Plugin set.
        /// </summary>
        private Form myForm = new Default();
        public Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            // Initialize replaces that form with a new one, then gives it the host and a
            // back-reference to this plugin, so Host must be assigned before this call or the form
            // receives null.
            myForm = new Default();
            Default c = (Default)myForm;
            c.PluginHost = Host;
            c.Plugin = this;
        }

        public void Dispose()
        {
        }

        private string myModulePart = "Qiss";
        public string mModulePart
        {
            get { return myModulePart; }
        }
        #endregion
    }
}
