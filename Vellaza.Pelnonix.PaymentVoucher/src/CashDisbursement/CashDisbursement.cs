/*
 * Exposes a cash disbursement journal screen as a host plugin: fixed strings give its name, group
 * and item keys and image path, and mForm hands the host the form to show. The host should set
 * Host before calling Initialize, since Initialize copies that reference into a fresh Default form
 * along with this plugin.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.PaymentVoucher.CashDisbursement
{
    public class CashDisbursement : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "10.1 Cash Disbursement Journal";
        private string myPluginAuthor = "Sam Porter";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Accounting";
        private string myItemKey = "CashDisbursement";
        private string myImageName = @"images\CashDisbursement.png";
        /// <summary>
        /// Stores the integer value of the Modules enum member rather than the enum itself.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.CashDisbursement);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Until Initialize runs, mForm returns this form, which has no host or plugin assigned.
        /// </summary>
        private Form myForm = new Default();

        #region IPlugin Members
        public void Initialize()
        {
            // Each call builds a new form, replacing whatever mForm returned before.
            myForm = new Default();
            Default pluginform = (Default)myForm;
            // Copies the host at this moment, so setting Host later does not reach the form.
            pluginform.PluginHost = Host;
            pluginform.Plugin = this;
        }

        public void Dispose()
        {
        }

        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        public string mName
        {
            get { return myPluginName; }
        }

        public string mDescription
        {
            get { return myPluginDescription; }
        }

        public string mAuthor
        {
            get { return myPluginAuthor; }
        }

        public string mVersion
        {
            get { return myPluginVersion; }
        }

        public string mGroupKey
        {
            get { return myGroupKey; }
        }

        public string mItemKey
        {
            get { return myItemKey; }
        }

        public string mImageName
        {
            get { return myImageName; }
        }

        public string mModulePart
        {
            get { return myModulePart; }
        }

        public int mModuleId
        {
            get { return myModuleId; }
        }

        public Form mForm
        {
            get
            {
                return myForm;
            }
        }
        #endregion
    }
}
