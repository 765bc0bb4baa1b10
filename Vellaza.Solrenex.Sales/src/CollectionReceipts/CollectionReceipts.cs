/*
 * Registers the collection receipts screen as a plugin with a host. Fixed metadata strings, a
 * group and item key, an image path and a module id are exposed through read-only properties, and
 * mForm hands out a Default form. The host must set Host before calling Initialize, because
 * Initialize builds a new Default and copies the current Host and this plugin into it. The form
 * created at construction is discarded at that point.
 */
using System;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    public class CollectionReceipts : IPlugin
    {
        private IPluginHost myPluginHost = null;

        public IPluginHost Host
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

        private string myPluginName = "2.2 Customer Purchase Order";

        public string mName
        {
            get
            {
                return myPluginName;
            }
        }

        private string myPluginAuthor = "Jordan";

        public string mDescription
        {
            get
            {
                return myPluginDescription;
            }
        }

        private string myPluginDescription = "This module is the CollectionReceipts form";

        public string mAuthor
        {
            get
            {
                return myPluginAuthor;
            }
        }

        private string myPluginVersion = "1.0.0";
        public string mVersion
        {
            get
            {
                return myPluginVersion;
            }
        }

        private string myGroupKey = "Sales";
        public string mGroupKey
        {
            get
            {
                return myGroupKey;
            }
        }


        private string myItemKey = "CollectionReceipts";

        public string mItemKey
        {
            get
            {
                return myItemKey;
            }
        }

        private string myImageName = @"images\purchase_request_50px.png";

        public string mImageName
        {
            get
            {
                return myImageName;
            }
        }

        /// <summary>
        /// The module id is the integer value of the CollectionReceipts member of Modules, fixed
        /// when the plugin object is constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.CollectionReceipts);

        public int mModuleId
        {
            get
            {
                return myModuleId;
            }
        }

        /// <summary>
        /// This form has no PluginHost or Plugin set, and mForm returns it unwired until Initialize
        /// replaces it.
        /// </summary>
        private Form myForm = new Default();

        public Form mForm
        {
            get
            {
                return myForm;
            }
        }

        public void Initialize()
        {
            this.myForm = new Default();
            Default myFrm = (Default)this.myForm;
            // Host is read only once, here, so setting Host after Initialize does not reach the
            // form.
            myFrm.PluginHost = this.Host;
            myFrm.Plugin = this;
        }


        public void Dispose()
        {

        }

        private string myModulePart = "Qiss";

        public string mModulePart
        {
            get
            {
                return myModulePart;
            }
        }
    }
}
