/*
 * Publishes the acknowledgement receipt screen to the plugin host as an IPlugin: fixed metadata
 * strings, an integer module id and a Default form. The host reads the metadata through the
 * m-prefixed getters. Host should be assigned before Initialize, which builds a fresh Default form
 * and hands it the current Host and this plugin; until Host is set it stays null.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.AcknowledgementReceipt
{
    public class AcknowledgementReceipt : IPlugin
    {
        #region IPlugin Members

        private IPluginHost myPluginHost = null;
        private string myPluginName = "2.2 Customer Purchase Order";
        private string myPluginAuthor = "Jordan Smith";
        private string myPluginDescription = "This module is the AcknowledgementReceipt form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "AcknowledgementReceipt";
        private string myImageName = "images\\purchase_request_50px.png";
        /// <summary>
        /// Convert.ToInt32 turns the Modules enumeration member into its underlying integer, which
        /// mModuleId reports to the host.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Created here so mForm is never null before Initialize; Initialize replaces it with a
        /// form wired to Host.
        /// </summary>
        private Form myForm = new Default();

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

        public Form mForm { get { return myForm; } }

        public void Initialize()
        {
            // Each call discards the previous form reference and builds a new one, so the host
            // should read mForm only after Initialize.
            myForm = new Default();
            ((Default)myForm).PluginHost = Host;
            ((Default)myForm).Plugin = this;
        }

        public void Dispose()
        {

        }

        public string mModulePart { get { return myModulePart; } }

        #endregion
    }
}
