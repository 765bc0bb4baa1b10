/*
 * Describes an accounts receivable module to a plugin host: fixed name, description, group, item,
 * image path and module id, read through getter-only properties. The host assigns Host, then calls
 * Initialize, which builds a fresh Default form and gives it the host and this plugin. mForm
 * exposes that form afterwards.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.AccountsReceivable
{
    public class AccountsReceivable : IPlugin
    {
        /// <summary>
        /// Null until the host assigns Host; Initialize copies whatever value is here at that
        /// moment into the form.
        /// </summary>
        IPluginHost myPluginHost = null;

        private string myPluginName = "2.8 Accounts Receivable";
        private string myPluginAuthor = "Sam";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "AccountsReceivable";
        private string myImageName = @"images\AccountsReceivable.png";
        /// <summary>
        /// Converted to an int once, when the instance is constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.AccountsReceivable);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Replaced in Initialize, so before that call mForm returns this instance, which has no
        /// host or plugin set by this class.
        /// </summary>
        private Form myForm = new Default();

        public IPluginHost Host
        {
            get
            {
                return this.myPluginHost;
            }
            set
            {
                this.myPluginHost = value;
            }
        }

        public string mName
        {
            get { return this.myPluginName; }
        }

        public string mDescription
        {
            get { return this.myPluginDescription; }
        }

        public string mAuthor
        {
            get { return this.myPluginAuthor; }
        }

        public string mVersion
        {
            get { return this.myPluginVersion; }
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
            get { return this.myForm; }
        }

        /// <summary>
        /// Assign Host first: the form receives the host reference only here, so a later Host
        /// change does not reach it.
        /// </summary>
        public void Initialize()
        {
            this.myForm = new Default();
            Default defaultForm = (Default)myForm;
            defaultForm.PluginHost = this.Host;
            defaultForm.Plugin = this;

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
