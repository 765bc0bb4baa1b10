/*
 * Registers the sales billing statement screen with the plugin host as an IPlugin, with the same
 * member layout as the acknowledgement receipt plugin but its own item key, description and module
 * id. Host must be set before Initialize, because Initialize builds a new Default form and passes
 * it the current Host and this plugin.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Sales.BillingStatement
{
    public class BillingStatement : IPlugin
    {
        #region IPlugin Members

        private IPluginHost myPluginHost = null;
        private string myPluginName = "2.2 Customer Purchase Order";
        private string myPluginAuthor = "Jordan Smith";
        private string myPluginDescription = "This module is the SalesBillingStatement form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "SalesBillingStatement";
        private string myImageName = "images\\purchase_request_50px.png";
        /// <summary>
        /// The Modules enumeration value is converted to int once, when the plugin object is
        /// constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.SalesBillingStatement);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Gives mForm a value before Initialize runs; Initialize swaps in a form connected to the
        /// host.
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
            // Calling Initialize again replaces the form exposed by mForm.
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
