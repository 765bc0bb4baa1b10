/*
 * Exposes the Product maintenance screen to the plugin host through IPlugin. Fixed strings and the
 * module id describe the menu entry, and Initialize builds the Default form that mForm returns.
 * Host must be set before Initialize, because Initialize copies the current Host value into the
 * form only once. Until Initialize runs, mForm is null.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Product
{
    public class ProductPlugin : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "10.3.1.1 Items";
        private string myPluginAuthor = "Jordan";
        private string myPluginDescription = "This module is the area Product form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "Product";
        private string myImageName = @"images\ChartOfAccount.png";
        /// <summary>
        /// The module id is the integer value of the Modules.Product enum member.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.Product);
        private string myModulePart = "Qiss";
        private Form myForm;

        public void Initialize()
        {
            // Each call creates a new form, replaces the previous reference and wires the new form
            // to this plugin and its host.
            myForm = new Default();
            Default plugInForm = (Default)myForm;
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
