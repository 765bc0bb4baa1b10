/*
 * Plugin wrapper that the host loads through IPlugin: it reports fixed metadata strings and a
 * module id, and hands out a Default form as its window. Host should be assigned before
 * Initialize, because Initialize builds a fresh Default form and copies the current host and this
 * plugin into it. A form read from mForm before that call is the one made by the field initializer
 * and has no host or plugin set.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Controls;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Utilities.Framework.ExceptionManagement;
namespace Vellaza.Pelnonix.AccountsReceivable.AROutstanding
{
    public class AROutstanding : IPlugin
    {
        #region Import Plugin Helpers
        private IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }
        string myPluginName = "1.8.4 A.R Outstanding";
        public string mName { get { return myPluginName; } }

        string myPluginAuthor = "Alex";
        public string mAuthor { get { return myPluginAuthor; } }

        string myPluginDescription = "This module is the area maintenance form";
        public string mDescription { get { return myPluginDescription; } }

        string myPluginVersion = "1.0.0";
        public string mVersion { get { return myPluginVersion; } }

        string myGroupKey = "Purchasing";
        public string mGroupKey { get { return myGroupKey; } }

        string myItemKey = "AROutstanding";
        public string mItemKey { get { return myItemKey; } }
        string myImageName = @"images\AROutstanding.png";
        public string mImageName { get { return myImageName; } }
        /// <summary>
        /// The module id is the Modules enum value converted to int, so it follows that enum's
        /// numbering.
        /// </summary>
        int myModuleId = Convert.ToInt32(Modules.AROutStanding);
        public int mModuleId { get { return myModuleId; } }
        string myModulePart = "Qiss";
        public string mModulePart { get { return myModulePart; } }
        Form myForm = new Default();
        public Form mForm { get { return myForm; } }
        #region constructors
        public AROutstanding()
        {

        }

        #endregion constructors

        #endregion Import Plugin  Helpers

        public void Initialize()
        {
            // Replaces the form created at construction, so a reference taken from mForm earlier
            // no longer points at the wired form.
            myForm = new Default();
            Default df = myForm as Default;
            df.PluginHost = Host;
            df.Plugin = this;
        }
        /// <summary>
        /// Releases nothing; the form is not disposed here.
        /// </summary>
        public void Dispose()
        {

        }


    }
}
