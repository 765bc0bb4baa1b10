/*
 * Exposes a maintenance module to the plugin host through fixed read-only metadata: name, group
 * and item keys, image path, module id and part. Initialize builds a new Default form and gives it
 * both the host and this plugin, and mForm then returns that form. Set Host before calling
 * Initialize, because Initialize copies the host's current value into the form.
 */
using System;
using System.Windows.Forms;

using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.ChartOfAccount
{
    public class ChartOfAccount : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "12.1.1 Chart Of Account";
        private string myPluginAuthor = "Sam";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "ChartOfAccount";
        private string myImageName = @"images\ChartOfAccount.png";
        /// <summary>
        /// Computed once, when the plugin object is constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.iDMisChartOfAccount);
        private string myModulePart = "Qiss";

        /// <summary>
        /// Created at construction so mForm is not null before Initialize runs. Initialize replaces
        /// this instance, and this first form never receives PluginHost or Plugin.
        /// </summary>
        private Form myForm = new Default();

        #region IPlugin Members

        public IPluginHost Host
        {
            get { return this.myPluginHost; }
            set { this.myPluginHost = value; }
        }

        public string mName
        {
            get { return this.myPluginName; }
        }

        public string mDescription
        {
            get { return this.myPluginDescription; }
        }

        public string mAuthor
        {
            get { return this.myPluginAuthor; }
        }

        public string mVersion
        {
            get { return this.myPluginVersion; }
        }

        public string mGroupKey
        {
            get { return this.myGroupKey; }
        }

        public string mItemKey
        {
            get { return this.myItemKey; }
        }

        public string mImageName
        {
            get { return this.myImageName; }
        }

        public int mModuleId
        {
            get { return this.myModuleId; }

        }

        public Form mForm
        {
            get { return this.myForm; }
        }

        public void Initialize()
        {
            // Every call discards the previous form and makes a new one, so callers must read
            // mForm again after each Initialize.
            this.myForm = new Default();

            Default NewForm = (Default)this.myForm;
            // The form gets the host's value at this moment; setting Host later does not reach
            // this form.
            NewForm.PluginHost = this.Host;

            NewForm.Plugin = this;
        }

        public void Dispose()
        {
        }

        public string mModulePart
        {
            get { return this.myModulePart; }
        }


        #endregion
    }
}
