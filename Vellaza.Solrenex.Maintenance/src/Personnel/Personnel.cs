/*
 * Describes one plugin to a host: fixed strings and a module number, which the host reads through
 * the IPlugin properties, and a Default form that the plugin builds and links back to the host and
 * to itself. The host should assign Host before it calls Initialize, because Initialize copies
 * whatever Host holds at that moment into the new form. After that, mForm returns that form.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Maintenance.Personnel
{
    public class Personnel : IPlugin
    {
        /// <summary>
        /// Stays null until the host assigns Host, and Initialize passes on whatever value it holds
        /// at the time of the call.
        /// </summary>
        private IPluginHost myPluginHost = null;
        private string myPluginName      = "13.2 Personnel";
        private string myPluginAuthor    = "Plugin Author";
        private string myPluginDescription = "This module is the area Personnel form";
        private string myPluginVersion   = "1.0.0";
        private string myGroupKey         = "Administrator";
        private string myItemKey          = "Personnel";
        private string myImageName        = @"images\ChartOfAccount.png";
        /// <summary>
        /// Convert.ToInt32 on an enum member gives its underlying numeric value. It is taken once,
        /// when the plugin object is created.
        /// </summary>
        private int myModuleId           = Convert.ToInt32(Modules.Personnel);
        private string myModulePart = "Qiss";

        /// <summary>
        /// Because a Default is created at construction, mForm is non-null even before Initialize
        /// runs. This class sets no host or plugin on that first instance.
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
        /// Each call builds a new form and drops the previous reference, then sets PluginHost and
        /// Plugin. The casts cannot fail because the field was just given a Default.
        /// </summary>
        public void Initialize()
        {
            this.myForm = new Default();
            ((Default)this.myForm).PluginHost = this.Host;
            ((Default)this.myForm).Plugin = this;

        }
        /// <summary>
        /// Has an empty body, so the form referenced by myForm is not disposed here.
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
