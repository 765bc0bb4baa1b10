/*
 * Exposes the product item form to a plugin host through IPlugin. Fixed fields back read-only
 * properties that the host reads for naming, grouping, image and module identity. The host must
 * set Host before calling Initialize, because Initialize passes the current Host value to a new
 * Default form along with this plugin. Dispose does nothing.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.ProductItemLocal
{
    /// <summary>
    /// Plugin entry for the product item screen (module ProductItem, the id its form checks).
    /// </summary>
    public class ProductItemLocal : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private String myPluginName = "12.6 Product Item";
        private String myPluginAuthor = "Sam Taylor";
        private String myPluginDescription = "This module is the area maintenance form";
        private String myPluginVersion = "1.0.0";
        private String myGroupKey = "Maintenance";
        private String myItemKey = "ProductItemLocal";
        private String myImageName = @"images\ProductItemLocal.png";
        /// <summary>
        /// The module id is the ProductItem member of Modules converted to an integer.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.ProductItem);
        private String myModulePart = "Qiss";
        /// <summary>
        /// A form exists from construction, so mForm is not null before Initialize runs.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

        public IPluginHost Host
        {
            get { return this.myPluginHost; }
            set { this.myPluginHost = value; }
        }
        public String mName
        {
            get { return this.myPluginName; }
        }
        public String mDescription
        {
            get { return this.myPluginDescription; }
        }
        public String mAuthor
        {
            get { return this.myPluginAuthor; }
        }
        public String mVersion
        {
            get { return this.myPluginVersion; }
        }
        public String mGroupKey
        {
            get { return this.myGroupKey; }
        }
        public String mItemKey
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
        public System.Windows.Forms.Form mForm
        {
            get { return this.myForm; }
        }
        public void Initialize()
        {
            // This replaces the form created at construction. Host is copied at this point, so
            // setting Host afterwards leaves the form's PluginHost unchanged.
            this.myForm = new Default();
            ((Default)myForm).PluginHost = this.Host;
            ((Default)myForm).Plugin = this;
        }
        public void Dispose()
        {
        }
        public string mModulePart
        {
            get { return myModulePart; }
        }
    }
}
