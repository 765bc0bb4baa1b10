/*
 * Presents the Incoterms maintenance screen to a plugin host through IPlugin. Fixed read-only
 * values supply its name, description, menu keys, icon path, module id and module part, and Host
 * is the only settable member. The host sets Host and then calls Initialize, which builds the
 * Default form and hands it the host and this plugin; mForm then returns that form.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Maintenance.Incoterms
{
    public class Incoterms : IPlugin
    {        
        #region Public Property

        /// <summary>
        /// Stays null until the host assigns it. Initialize copies whatever value it holds at that
        /// moment into the form.
        /// </summary>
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

        private string myPluginName = "12.5.11 Incoterms";

        public string mName
        {
            get
            {
                return myPluginName;
            }
        }

        private string myPluginAuthor = "Dana";

        public string mAuthor
        {

            get
            {
                return myPluginAuthor;
            }
        }

        private string myPluginDescription = "This module is the area Incoterms form";

        public string mDescription
        {
            get
            {
                return myPluginDescription;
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

        private string myGroupKey = "Maintenance";

        public string mGroupKey
        {
            get
            {
                return myGroupKey;
            }
        }

        private string myItemKey = "Incoterms";

        public string mItemKey
        {
            get
            {
                return myItemKey;
            }
        }

        private string myImageName = "images\\ChartOfAccount.png";

        public string mImageName
        {
            get
            {
                return myImageName;
            }
        }

        private int myModuleId = Convert.ToInt32(BusinessEntities.Modules.Incoterms);

        public int mModuleId
        {
            get
            {
                return myModuleId;
            }
        }

        /// <summary>
        /// Created with the plugin object, so mForm returns a form even before Initialize runs, but
        /// this class gives that instance no host or plugin.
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
            // The cast on the next line succeeds because a Default was just assigned here, and
            // mForm now returns this wired instance.
            myForm = new Default();
            Default c = (Default)myForm;

            // Host is read once, here, so setting Host after Initialize leaves the form holding
            // the earlier value.
            c.PluginHost = Host;
            c.Plugin = this;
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
        #endregion
    }
}
