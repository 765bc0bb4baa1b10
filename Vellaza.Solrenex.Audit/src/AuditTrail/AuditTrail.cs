/*
 * Exposes an audit-trail screen to a plugin host through the IPlugin contract. Read-only
 * properties give the host fixed metadata: the name, the group and item keys, an image path, the
 * module id taken from the AuditTrail module enum, transaction id 0 and the module part.
 * Initialize builds the Default form that the host shows.
 */
using Vellaza.Pelnonix.PluginInterface;
using System;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Audit.AuditTrail
{
    public class AuditTrail : IPlugin
    {
        #region Plugin Interface Requirements
        private IPluginHost myPluginHost = null;
        private string myPluginName = "1.7 Schedule Reports";
        private string myPluginAuthor = "Jordan Doe";
        private string myPluginDescription = "This module is the AuditTrail form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Purchasing";
        private string myItemKey = "SolrenexAuditTrail";
        private string myImageName = @"images\canvass_50pxs.png";
        private int myModuleId = Convert.ToInt32(BusinessEntities.Modules.AuditTrail);
        private int myTransactionId = 0;
        private string myModulePart = "Qiss";
        private Form myForm = new Default();

        public IPluginHost Host { get => myPluginHost; set => myPluginHost = value; }
        public string mName { get => myPluginName; }
        public string mDescription { get => myPluginDescription; }
        public string mAuthor { get => myPluginAuthor; }
        public string mVersion { get => myPluginVersion; }
        public string mGroupKey { get => myGroupKey; }
        public string mItemKey { get => myItemKey; }
        public string mImageName { get => myImageName; }
        public int mModuleId { get => myModuleId; }
        public int mTransactionId { get => myTransactionId; }
        public Form mForm { get => myForm; }
        /// <summary>
        /// Replaces the form created at field initialization with a fresh Default and gives it this
        /// plugin and the current Host. The host must therefore assign Host before calling
        /// Initialize, or the form keeps whatever Host held at that moment.
        /// </summary>
        public void Initialize()
        {
            myForm = new Default();
            ((Default)myForm).PluginHost = this.Host;
            ((Default)myForm).Plugin = this;
        }
        public void Dispose() { }
        public string mModulePart { get => myModulePart; }
        #endregion
    }
}
