/*
 * Registers a maintenance module with a plugin host by exposing fixed metadata strings, a module
 * id and a Windows Forms form of type Default. The host reads the metadata through the read-only
 * properties and sets Host. Initialize then builds a new Default form and hands it the host and
 * this plugin, so Host should be assigned before Initialize is called.
 */
using System;
using Vellaza.Solrenex.BusinessEntities.Maintenance;
using System.Windows.Forms;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Controls.Grid;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance.Division
{
    public class Division : Vellaza.Pelnonix.PluginInterface.IPlugin
    {
        private Vellaza.Pelnonix.PluginInterface.IPluginHost myPluginHost = null;

        private string myPluginName = "13.5 Division";
        private string myPluginAuthor = "Jordan";
        private string myPluginDescription = "This module is the area Division form";
        private string myPluginVersion = "1.0.0";

        private string myGroupKey = "Administrator";
        private string myItemKey = "Division";
        private string myImageName = @"images\ChartOfAccount.png";
        /// <summary>
        /// The module id comes from the Modules.Division enum member, converted to its integer
        /// value.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.Division);
        private string myModulePart = "Qiss";
        /// <summary>
        /// A form already exists at construction, so mForm is never null before Initialize.
        /// Initialize replaces it, and a reference taken earlier points to a form without host or
        /// plugin set.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

        public string mModulePart
        {
            get { return myModulePart; }
        }


        /// <summary>
        /// The host is copied into the form only inside Initialize, so assigning Host afterwards
        /// does not change the form's PluginHost.
        /// </summary>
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
            myForm = new Default();
            // The cast cannot fail because myForm was assigned a Default on the previous line.
            Default c = (Default)myForm;
            c.PluginHost = Host;
            c.Plugin = this;

        }

        /// <summary>
        /// Nothing is released here, and the form is neither closed nor disposed by this method.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
