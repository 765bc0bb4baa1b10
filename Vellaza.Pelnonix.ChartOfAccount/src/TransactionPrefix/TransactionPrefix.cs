/*
 * Registers a maintenance module with the plugin host by exposing fixed metadata (name, group and
 * item keys, image path, module id and part) and a form. The host should be assigned through Host
 * before Initialize runs. Initialize builds a new Default form and hands it the current host and
 * this plugin, and mForm then returns that form.
 */
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.ChartOfAccount.TransactionPrefix
{
    public class TransactionPrefix : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "12.12 Transaction Prefix";
        private string myPluginAuthor = "Alex Rivera";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "TransactionPrefix";
        private string myImageName = @"images\TransactionPrefix.png";
        /// <summary>
        /// The module id is the int value of the Modules.TransactionPrefix enum member, so it
        /// follows any change to that member.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.TransactionPrefix);
        private string myModulePart = "Qiss";
        /// <summary>
        /// This form is built at construction but has no host or plugin set. Initialize replaces
        /// it, so mForm returns this bare form until Initialize is called.
        /// </summary>
        private Form myForm = new Default();

        public Vellaza.Pelnonix.PluginInterface.IPluginHost Host
        {
            set
            {
                this.myPluginHost = value;
            }
            get
            {
                return this.myPluginHost;
            }
        }

        public void Initialize()
        {
            this.myForm = new Default();
            // The cast always succeeds because myForm was assigned a Default on the line before.
            Default transactionPrefixForm = (Default)myForm;
            // If Host has not been set yet, the form receives null here.
            transactionPrefixForm.PluginHost = this.Host;
            transactionPrefixForm.Plugin = this;
        }

        public string mName
        {
            get
            {
                return this.myPluginName;
            }
        }

        public string mDescription
        {
            get
            {
                return this.myPluginDescription;
            }
        }

        public string mAuthor
        {
            get
            {
                return this.myPluginAuthor;
            }
        }

        public string mVersion
        {
            get
            {
                return this.myPluginVersion;
            }
        }

        public string mGroupKey
        {
            get { return this.myGroupKey; }
        }

        public string mItemKey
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

        public Form mForm
        {
            get
            {
                return myForm;
            }
        }

        public void Dispose()
        {

        }

        public string mModulePart
        {
            get { return this.myModulePart; }
        }
    }
}
