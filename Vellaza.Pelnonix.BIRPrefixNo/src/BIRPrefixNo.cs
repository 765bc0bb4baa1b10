/*
 * Exposes a plugin's display metadata and a form to a host through IPlugin. The host assigns Host,
 * then calls Initialize, which replaces the form with a new Default instance wired to the host and
 * this plugin; mForm returns whichever instance is current.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.BIRPrefixNo
{
    public class BIRPrefixNo : IPlugin
    {
        private IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }


        private string myPluginName = "13.4 BIR Prefix No";
        private string myPluginAuthor = "J. Doe";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Administrator";
        private string myItemKey = "BIRPrefixNo";
        private string myImageName = @"images\BIRPrefixNo.png";
        private string myModulePart = "Qiss";
        public string mName { get { return myPluginName; } }
        public string mDescription { get { return myPluginDescription; } }
        public string mAuthor { get { return myPluginAuthor; } }
        public string mVersion { get { return myPluginVersion; } }
        public string mGroupKey { get { return myGroupKey; } }
        public string mItemKey { get { return myItemKey; } }
        public string mImageName { get { return myImageName; } }
        /// <summary>
        /// Computed on every read by converting BusinessEntities.Modules.BIRPrefixNo to an int.
        /// </summary>
        public int mModuleId { get { return Convert.ToInt32(BusinessEntities.Modules.BIRPrefixNo); } }
        public string mModulePart { get { return myModulePart; } }



        /// <summary>
        /// Built at construction, so mForm is non-null before Initialize, but this instance never
        /// receives PluginHost or Plugin.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

        public System.Windows.Forms.Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            // Host must be assigned first, since its current value is copied into the form; later
            // Host changes do not reach it.
            myForm = new Default();
            ((Default)myForm).PluginHost = Host;
            ((Default)myForm).Plugin = this;
        }

        /// <summary>
        /// Does nothing, so the form is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
