/*
 * Describes a maintenance module to a plugin host through fixed, read-only metadata properties and
 * supplies a Default form for it. The host sets Host, then calls Initialize, which builds a fresh
 * form and hands it the host and this plugin.
 */
#region Imported namespaces

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.PluginInterface;
using System;
using System.Windows.Forms;

#endregion

namespace Vellaza.Pelnonix.BIRPrefixNo.DefaultModuleSettings
{
    public class DefaultModuleSettings : IPlugin
    {
        /// <summary>
        /// Null until the host sets it; Initialize passes the form whatever value is present then,
        /// so Host should be assigned first.
        /// </summary>
        private IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        private string myPluginName = "Default Module Settings";
        public string mName
        {
            get { return myPluginName; }
        }

        private string myPluginAuthor = "Alex";
        /// <summary>
        /// Returns myPluginDescription, declared below, while mAuthor returns myPluginAuthor,
        /// declared above.
        /// </summary>
        public string mDescription
        {
            get { return myPluginDescription; }
        }

        private string myPluginDescription = "This module is the area maintenance form";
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

        private string myItemKey = "DefaultModuleSettings";
        public string mItemKey
        {
            get { return myItemKey; }
        }

        private string myImageName = "images\\DefaultModuleSettings.png";
        public string mImageName
        {
            get { return myImageName; }
        }

        /// <summary>
        /// Holds the numeric value of Modules.DefaultModuleSettings.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.DefaultModuleSettings);
        public int mModuleId
        {
            get { return myModuleId; }
        }

        private string myModulePart = "Qiss";
        public string mModulePart
        {
            get { return myModulePart; }
        }

        /// <summary>
        /// Created at construction, so mForm is not null before Initialize.
        /// </summary>
        private Form myForm = new Default();
        public Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            // Each call replaces the current form with a new instance.
            myForm = new Default();
            ((Default)myForm).PluginHost = Host;
            ((Default)myForm).Plugin = this;
        }

        /// <summary>
        /// Releases nothing, including the form.
        /// </summary>
        public void Dispose()
        {

        }

      

    }

   
}
