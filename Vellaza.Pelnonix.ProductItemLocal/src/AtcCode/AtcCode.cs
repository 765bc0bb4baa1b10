/*
 * Exposes a Windows Forms screen to a plugin host through IPlugin. The host reads fixed metadata
 * (name, group and item keys, image path, module id, module part) from read-only properties, sets
 * Host, then calls Initialize. Initialize builds a fresh Default form and gives it both the host
 * and this plugin. mForm returns whichever form was built most recently.
 */
using System;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.Utilities;
namespace Vellaza.Pelnonix.ProductItemLocal.AtcCode
{
    public class AtcCode : IPlugin
    {

        private IPluginHost myPluginHost = null;
        private String myPluginName = "12.7 ATC Code";
        private String myPluginAuthor = "Sam Taylor";
        private String myPluginDescription = "This module is the area maintenance form";
        private String myPluginVersion = "1.0.0";
        private String myGroupKey = "Maintenance";
        private String myItemKey = "AtcCode";
        private String myImageName = @"images\AtcCode.png";
        /// <summary>
        /// Converts the Modules.AtcCode enum value to its integer once, when the plugin is
        /// constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.AtcCode);
        private String myModulePart = "Qiss";
        /// <summary>
        /// Built at construction so mForm is not null before Initialize runs, but this instance
        /// never receives the host.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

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
        public String mName
        {
            get
            {
                return this.myPluginName;
            }
        }
        public String mDescription
        {
            get { return this.myPluginDescription; }
        }
        public String mAuthor
        {
            get { return this.myPluginAuthor; }
        }
        public String mVersion
        {
            get { return this.myPluginVersion; }
        }
        public String mGroupKey
        {
            get { return this.myGroupKey; }
        }
        public String mItemKey
        {
            get { return this.myItemKey; }
        }
        public string mImageName
        {
            get
            {
                return this.myImageName;
            }
        }
        public int mModuleId
        {
            get { return this.myModuleId; }
        }
        public System.Windows.Forms.Form mForm
        {
            get
            {
                return this.myForm;
            }
        }
        /// <summary>
        /// Set Host before calling this, because the form keeps the Host value it was given here
        /// and later changes to Host do not reach it.
        /// </summary>
        public void Initialize()
        {
            this.myForm = new Default();
            ((Default)myForm).PluginHost = this.Host;
            ((Default)myForm).Plugin = this;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// No member of this class changes the value returned here.
        /// </summary>
        public string mModulePart
        {
            get { return myModulePart; }
        }
    }
}
