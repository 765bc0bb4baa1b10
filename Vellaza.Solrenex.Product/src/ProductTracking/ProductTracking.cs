/*
 * Exposes a product-tracking screen to a plugin host through the IPlugin members: fixed strings
 * and a module id describe the module, and Initialize builds a fresh Default form linked back to
 * the host and to this plugin. The host is read only when Initialize runs and is copied into the
 * form then, so Host needs to be assigned before that call; a later change to Host does not reach
 * an existing form.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Product.ProductTracking
{
    public class ProductTracking : IPlugin
    {
        #region IPlugin Members

        private IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        private String myPluginName = "12.5.6 Product Tracking";
        public String mName
        {
            get { return myPluginName; }
        }

        private String myPluginAuthor = "Jordan";
        public String mDescription
        {
            get { return myPluginDescription; }
        }

        private String myPluginDescription = "This module is the area ProductTracking form";
        public String mAuthor
        {
            get { return myPluginAuthor; }
        }

        private String myPluginVersion = "1.0.0";
        public String mVersion
        {
            get { return myPluginVersion; }
        }
        private string myGroupKey = "Maintenance";
        public string mGroupKey
        {
            get { return myGroupKey; }

        }
        private string myItemKey = "ProductTracking";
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
        /// Holds the integer value of the Modules.ProductTracking enum member, fixed when the
        /// plugin object is constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.ProductTracking);
        public int mModuleId
        {
            get { return myModuleId; }
        }

        /// <summary>
        /// A Default form exists from construction, so mForm is non-null even before Initialize
        /// runs; Initialize then replaces it.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();
        public System.Windows.Forms.Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            // Each call creates a new form, so an mForm reference taken before this call points at
            // a different form than the one returned afterwards.
            myForm = new Default();
            ((Default)myForm).PluginHost = Host;
            ((Default)myForm).Plugin = this;
        }

        /// <summary>
        /// Empty body: calling it leaves myForm and Host unchanged.
        /// </summary>
        public void Dispose()
        {
        }

        private string myModulePart = "Qiss";
        public string mModulePart { get { return myModulePart; } }
        #endregion
    }
}
