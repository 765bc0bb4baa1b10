/*
 * Describes a plugin to its host through read-only properties that return fixed name, author,
 * description, version, group and item keys, image path, module id and module part. Host is
 * assigned from outside. Initialize builds a fresh Default form, gives it the host and this plugin
 * object, and exposes that form through mForm.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;
using System.Windows.Forms;

namespace Vellaza.Pelnonix.ChartOfAccount.CompanyNames
{
    #region Plugin
    public class CompanyNames : IPlugin
    {
        /// <summary>
        /// Initialize reads Host, so the host should assign it before calling Initialize; otherwise
        /// the form is handed null.
        /// </summary>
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
        private IPluginHost myPluginHost = null;
        private string myPluginName = "Company Names";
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
        private string myPluginDescription = "This Combines the User Control and Plugin Class into one Class";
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
        private string myGroupKey = "Maintenance";
        public string mGroupKey
        {
            get
            {
                return myGroupKey;
            }
        }
        private string myItemKey = "CompanyNames";
        public string mItemKey
        {
            get
            {
                return myItemKey;
            }
        }
        private string myImageName = @"images\Assintance.png";
        public string mImageName
        {
            get
            {
                return myImageName;
            }
        }
        /// <summary>
        /// The module id is the integer value of the Modules.Special enum member, fixed when the
        /// plugin is constructed.
        /// </summary>
        private Int32 myModuleId = Convert.ToInt32(Modules.Special);
        public Int32 mModuleId
        {
            get
            {
                return myModuleId;
            }
        }

        /// <summary>
        /// mForm holds a Default form from construction on, but Initialize replaces it, so only the
        /// form read after Initialize carries the host and plugin references.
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

            // Implement the User Control
            Default companyNamesForm;
            myForm = new Default();
            // This cast cannot fail because myForm was assigned a Default on the line before.
            companyNamesForm = (Default)myForm;
            companyNamesForm.PluginHost = Host;
            companyNamesForm.Plugin = this;
        }

        /// <summary>
        /// Dispose does nothing, so the form exposed by mForm is not released here.
        /// </summary>
        public void Dispose()
        {
        }

        private string myModulePart="Logistics";
        public string mModulePart
        {
            get
            {
                return myModulePart;
            }
        }
    }
    #endregion
}
