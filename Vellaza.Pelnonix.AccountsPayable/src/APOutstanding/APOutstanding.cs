/*
 * Exposes an accounts-payable form to a plugin host through IPlugin, with fixed read-only metadata
 * strings, a module id and a form instance. The host sets Host and then calls Initialize, which
 * builds a fresh Default form wired to that host and to this plugin.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.AccountsPayable.APOutstanding {
    public class APOutstanding : IPlugin {
        //Host
        private IPluginHost myPluginHost = null;
        /// <summary>
        /// Stored as given; it is read only when Initialize runs.
        /// </summary>
        public IPluginHost Host {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        //Plugin Variables
        private string myPluginName = "1.8.3 A.P Outstanding";
        public string mName { get { return myPluginName; } }

        private string myPluginAuthor = "Dana";
        public string mAuthor { get { return myPluginAuthor; } }

        private string myPluginDescription = "This module is the area maintenance form";
        public string mDescription { get { return myPluginDescription; } }

        private string myPluginVersion = "1.0.0";
        public string mVersion { get { return myPluginVersion; } }

        private string myGroupKey = "Purchasing";
        public string mGroupKey { get { return myGroupKey; } }

        private string myItemKey = "APOutstanding";
        public string mItemKey { get { return myItemKey; } }

        private string myImageName = @"images\APOutstanding.png";
        public string mImageName { get { return myImageName; } }

        /// <summary>
        /// Converted from the Modules enum member to its int value.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.APInterestMaintenance);
        public int mModuleId { get { return myModuleId; } }

        /// <summary>
        /// Until Initialize runs, mForm returns this construction-time form, which has no host or
        /// plugin assigned.
        /// </summary>
        private Form myForm = new Default();
        public Form mForm { get { return myForm; } }

        public void Initialize() {
            // Each call replaces the form; a Host set after this call does not reach it.
            myForm = new Default();
            ((Default)myForm).PluginHost = Host;
            ((Default)myForm).Plugin = this;
        }
        public void Dispose() { }

        private string myModulePart = "Qiss";

        public string mModulePart {
            get { return myModulePart; }
        }
    }
}
