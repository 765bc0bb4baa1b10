/*
 * Registers the sales quotation screen as a plugin. Fixed properties give the name, group, item
 * key, image path and module id. Initialize builds a new Default form and links it to the host and
 * to this plugin, and mForm then returns that form.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Sales.Quotation
{
    public class SalesQuotation : IPlugin
    {
        #region Plugin REQUIRED Properties and Methods
        private IPluginHost myPluginHost = null;
        private string myPluginName = "2.4 Delivery Receipts";
        private string myPluginAuthor = "Dev Team";
        private string myPluginDescription = "This module is the SalesQuotation form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "SalesQuotation";
        private string myImageName= @"images\purchase_request_50px.png";
        /// <summary>
        /// The module id is the Modules.SalesQuotation enum value converted to int.
        /// </summary>
        private int    myModuleId= Convert.ToInt32(Modules.SalesQuotation);

        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        public string mName { get { return myPluginName; } }
        public string mDescription { get { return myPluginDescription; } }
        public string mAuthor { get { return myPluginAuthor; } }
        public string mVersion { get { return myPluginVersion; } }
        public string mGroupKey { get { return myGroupKey; } }
        public string mItemKey { get { return myItemKey; } }
        public string mImageName { get { return myImageName; } }
        public int mModuleId { get { return myModuleId; } }
        public System.Windows.Forms.Form mForm { get { return myForm; } }

        /// <summary>
        /// A Default form already exists before Initialize, but it has no host or plugin set;
        /// reading mForm before Initialize returns this unlinked form.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

        public void Initialize()
        {
            myForm = new Default();
            Default frm = (Default)myForm;
            // Host is copied at this point, so it must be assigned before Initialize; setting it
            // later does not reach the form.
            frm.PluginHost = Host;
            frm.Plugin = this;
        }
        public void Dispose()
        {
        }

        private string myModulePart = "Qiss";
        public string mModulePart { get { return myModulePart; } }
        #endregion
    }
}
