/*
 * Describes a plugin whose fixed metadata (name, version, menu keys, image path, module id and
 * part) the host reads through read-only properties, and supplies the form it shows. The host is
 * expected to set Host before calling Initialize. Initialize then builds a fresh Default form and
 * hands it this plugin and that host.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Product.InventoryCategory
{
    public class InventoryCategory : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "12.5.10 InventoryCategory";
        private string myPluginAuthor = "Jordan";
        private string myPluginDescription = "This module is the area InventoryCategory form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "InventoryCategory";
        private string myImageName = @"images\ChartOfAccount.png";
        /// <summary>
        /// The Modules enum member is converted to its integer value once, when the object is
        /// constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.InventoryCategory);
        private string myModulePart = "Qiss";
        /// <summary>
        /// mForm returns this instance until Initialize replaces it, and this instance never gets a
        /// host or plugin assigned.
        /// </summary>
        private Form myForm = new Default();
        /// <summary>
        /// Intialize the class object  
        /// </summary>
        public void Initialize()
        {
            myForm = new Product.InventoryCategory.Default();
            // The cast gives access to Default's PluginHost and Plugin properties, which the Form
            // type does not have.
            Product.InventoryCategory.Default plugInForm = (Product.InventoryCategory.Default)myForm;

            // The form keeps the host value current at this moment, so a later Host assignment
            // does not reach it.
            plugInForm.PluginHost = this.Host;
            plugInForm.Plugin = this;
        }
        public void Dispose()
        {

        }
        public string mModulePart
        {
            get { return myModulePart; }
        }
        public IPluginHost Host
        {
            set { myPluginHost = value; }
            get { return myPluginHost; }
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

        public int mModuleId
        {
            get { return myModuleId; }
        }

        public Form mForm
        {
            get { return myForm; }
        }
    }
}
