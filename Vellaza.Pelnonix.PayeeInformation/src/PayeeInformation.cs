/*
 * Exposes a payee maintenance form as a plugin. The host reads fixed metadata through the IPlugin
 * properties, then calls Initialize, which builds a fresh Default form and passes it both the host
 * and this plugin. mForm returns whichever form is current, so it gives the field-initialized form
 * until Initialize replaces it.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;

using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.PayeeInformation
{
    public class PayeeInformation : IPlugin
    {
        #region IPlugin Members
        public IPluginHost Host { get { return myPluginHost; } set { myPluginHost = value; } }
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
        /// Set Host before calling this, because the form copies Host's value now and a later Host
        /// change does not reach it.
        /// </summary>
        public void Initialize()
        {
            this.myForm = new Default();
            ((Default)this.myForm).PluginHost = this.Host;
            ((Default)this.myForm).Plugin = this;
        }

        public void Dispose() { }

        public string mModulePart { get { return myModulePart; } }

        #endregion

        #region Private Members
        private IPluginHost myPluginHost = null;
        private string myPluginName = "12.8 Payee Information";
        private string myPluginAuthor = "Jordan";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "PayeeInformation";
        private string myImageName = @"images\PayeeInformation.png";
        private int myModuleId = Convert.ToInt32(Modules.PayeeInfo);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Initialize replaces this instance with a new one, so this form never receives a host.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();
        #endregion
    }
}
