/*
 * Registers the ProjectDescription screen with a plugin host, exposing its name, group and item
 * keys, image path and module number through read-only IPlugin properties. The only behavior is in
 * Initialize, which creates a Default form and hands it the host and this plugin. Calling
 * Initialize after Host is set is what gives the form a non-null host. mForm returns whichever
 * form the field holds at the time it is read.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectDescription
{
    public class ProjectDescription : IPlugin
    {
        /// <summary>
        /// Null until it is set through the Host property.
        /// </summary>
        private IPluginHost myPluginHost = null;
        private string myPluginName      = "12.5.14 ProjectDescription";
        private string myPluginAuthor    = "Plugin Author";
        private string myPluginDescription = "This module is the area ProjectDescription form";
        private string myPluginVersion   = "1.0.0";
        private string myGroupKey         = "Maintenance";
        private string myItemKey          = "ProjectDescription";
        private string myImageName        = @"images\ChartOfAccount.png";
        /// <summary>
        /// Holds the numeric value of the ProjectDescription enum member, read once at
        /// construction.
        /// </summary>
        private int myModuleId           = Convert.ToInt32(Modules.ProjectDescription);
        private string myModulePart = "Qiss";

        /// <summary>
        /// The initial form, created along with the object. This class links it to no host or
        /// plugin until Initialize replaces it with a new instance.
        /// </summary>
        private Form myForm = new Default();

        #region IPlugin() Member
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
            get
            {
                return this.myGroupKey;
            }
        }
        public string mItemKey
        {
            get
            {
                return this.myItemKey;
            }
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
            get
            {
                return this.myModuleId;
            }
        }
        public Form mForm
        {
            get
            {
                return this.myForm;
            }
        }
        /// <summary>
        /// Every call creates a new Default, so a host that calls this twice gets a different mForm
        /// each time. The casts that follow always succeed because the field has just been
        /// assigned.
        /// </summary>
        public void Initialize()
        {
            this.myForm = new Default();
            ((Default)this.myForm).PluginHost = this.Host;
            ((Default)this.myForm).Plugin = this;

        }
        /// <summary>
        /// Has an empty body, so neither the form nor the host reference is released by this
        /// method.
        /// </summary>
        public void Dispose()
        {
            //Nothing
        }
        /// <summary>
        /// Module Part 
        /// </summary>
        public string mModulePart
        {
            get
            {
                return this.myModulePart;
            }
        }
        #endregion Properties
    }
}
