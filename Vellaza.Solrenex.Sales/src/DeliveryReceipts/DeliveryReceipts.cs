/*
 * Registers the delivery receipts screen with the plugin host. The class answers the host's
 * metadata queries from fixed fields. On Initialize it builds a fresh Default form that holds both
 * the host and this plugin. The host must be assigned through Host before Initialize runs, because
 * Initialize copies whatever Host holds at that moment into the form.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using System;

namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
    public class DeliveryReceipts : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "2.4 Delivery Receipts";
        private string myPluginAuthor = "Alex Rivera";
        private string myPluginDescription = "This module is the DeliveryReceipts form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "DeliveryReceipts";
        private string myImageName = @"images\purchase_request_50px.png";
        /// <summary>
        /// Converted from the Modules enum value once, when the plugin object is constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.DeliveryReceipts);
        private string myModulePart = "Qiss";
        /// <summary>
        /// A form is built here at construction and replaced in Initialize. Until Initialize runs,
        /// mForm returns a form that has no host or plugin set on it.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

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
        public int mModuleId
        {
            get { return myModuleId; }
        }
        public System.Windows.Forms.Form mForm
        {
            get { return myForm; }
        }
        public void Initialize()
        {
            myForm = new Default();
            Default f = (Default)myForm;
            // Copies the current Host value. Assigning Host again afterwards does not reach this
            // form.
            f.PluginHost = Host;
            f.Plugin = this;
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
