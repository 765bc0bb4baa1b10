/*
 * Exposes a Warehouse form to a plugin host through the IPlugin contract: fixed strings supply the
 * menu group, item key, image path and module part, and the module id comes from the Warehouse
 * business module enum. The host is expected to assign Host before calling Initialize, which
 * builds a fresh Default form and hands it both the host and this plugin.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Application = System.Windows.Forms.Application;

namespace Vellaza.Solrenex.Maintenance.Warehouse
{
    public class Warehouse : IPlugin
    {
        #region Properties

        /// <summary>
        /// Stays null until the host assigns Host; Initialize copies whatever value it holds at
        /// that moment into the form.
        /// </summary>
        private IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        private string myPluginName = "12.5.14 Warehouse";
        public string mName
        {
            get { return myPluginName; }
        }

        private string myPluginAuthor = "Alex Sample";
        /// <summary>
        /// Each getter returns the field matching its name, not the field declared just above it.
        /// </summary>
        public string mDescription
        {
            get { return myPluginDescription; }
        }

        private string myPluginDescription = "This module is the area Warehouse form";
        public string mAuthor
        {
            get { return myPluginAuthor; }
        }

        private string myPluginVersion = "1.0.0";
        public string mVersion
        {
            get { return myPluginVersion; }
        }

        private string myGroupKey = "Maintenance";
        public string mGroupKey
        {
            get { return myGroupKey; }
        }

        private string myItemKey = "Warehouse";
        public string mItemKey
        {
            get { return myItemKey; }
        }

        private string myImageName = @"images\ChartOfAccount.png";
        public string mImageName
        {
            get { return myImageName; }
        }

        /// <summary>
        /// Converts the enum member to its underlying integer value.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Solrenex.BusinessEntities.Modules.Warehouse);
        public int mModuleId
        {
            get { return myModuleId; }
        }

        /// <summary>
        /// Until Initialize runs, mForm returns this form, which has no host or plugin set.
        /// </summary>
        private Form myForm = new Default();
        public Form mForm
        {
            get { return myForm; }
        }


        public void Initialize()
        {
            myForm = new Default();
            Default newForm = (Default)myForm;
            newForm.PluginHost = this.Host;
            newForm.Plugin = this;
        }

        public void Dispose()
        {

        }

        private string myModulePart = "Qiss";
        public string mModulePart
        {
            
            get { return myModulePart; }
        }
        #endregion

    }
}
