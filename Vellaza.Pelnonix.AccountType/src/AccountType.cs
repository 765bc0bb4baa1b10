/*
 * Registers the account type maintenance screen as a host plugin: read-only properties return
 * fixed metadata fields, Host is stored as given, and Initialize builds the Default form and hands
 * it the host and this plugin. The host must be assigned before Initialize, because the form
 * receives the Host value current at that call.
 */
using Vellaza.Pelnonix.PluginInterface;
using System;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.AccountType
{

    public class AccountType : IPlugin
    {
        //ASPLUGIN
        //{
        //"Name":"12.1.2 Account Type","GroupKey":"Maintenance","ItemKey":"AccountType"
        //}
       
        public Vellaza.Pelnonix.PluginInterface.IPluginHost Host
        {
            get
            {
                return myPluginHost;
            }
            set
            {
                myPluginHost = value;
            }
        }

        public string mName
        {
            get
            {
                return myPluginName;
            }
        }

        public string mDescription
        {
            get
            {
                return myPluginDescription;
            }
        }

        public string mAuthor
        {
            get
            {
                return myPluginAuthor;
            }
        }

        public string mVersion
        {
            get
            {
                return myPluginVersion;
            }
        }

        public string mGroupKey
        {
            get
            {
                return myGroupKey;
            }
        }

        public string mItemKey
        {
            get
            {
                return myItemKey;
            }
        }

        public string mImageName
        {
            get
            {
                return myImageName;
            }
        }

        public int mModuleId
        {
            get
            {
                return myModuleId;
            }
        }

        public System.Windows.Forms.Form mForm
        {
            get
            {
                return myForm;
            }
        }

        public void Initialize()
        {
            // Replaces the form made by the field initializer, so mForm returns a different
            // instance before and after this call.
            myForm = new Default();
            // The cast is needed because myForm is typed as Form, while PluginHost and Plugin are
            // members of Default.
            Default Default = (Default)this.myForm;
            // Copies the host reference once; a later Host assignment does not reach this form.
            Default.PluginHost = this.Host;
            Default.Plugin = this;
        }

        public void Dispose()
        {
        }

        public string mModulePart
        {
            get
            {
                return myModulePart;
            }
        }



        private Vellaza.Pelnonix.PluginInterface.IPluginHost myPluginHost = null;

        private string myPluginName = "12.1.2 Account Type";

        private string myPluginAuthor = "Sam";

        private string myPluginDescription = "This module is the area maintenance form";

        private string myPluginVersion = "1.0.0";

        private string myGroupKey = "Maintenance";

        private string myItemKey = "AccountType";

        private string myImageName = "images\\AccountType.png";

        /// <summary>
        /// Module id is the numeric value of Modules.AccountType, converted with Convert.ToInt32.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.AccountType);

        private string myModulePart = "Qiss";

        /// <summary>
        /// Gives mForm a value before Initialize runs; this instance gets no host or plugin here.
        /// </summary>
        private Form myForm = new Default();
    }
}
