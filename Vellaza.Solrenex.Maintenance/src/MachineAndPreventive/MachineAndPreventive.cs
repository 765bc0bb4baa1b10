/*
 * Describes a maintenance module to a plugin host through the IPlugin contract, using fixed
 * strings for its identity, grouping keys, image path and module part, plus an integer id taken
 * from an enum value. Its window is a Default form, which Initialize rebuilds and links back to
 * this plugin and its host.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Maintenance.MachineAndPreventive
{
    public class MachineAndPreventive : IPlugin
    {
        #region Properties

        IPluginHost myPluginHost = null;
        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        string myPluginName = "12.5.11 MachineAndPreventive";
        public string mName
        {
            get { return myPluginName; }
        }

        string myPluginAuthor = "John Sample";
        public string mDescription
        {
            get { return myPluginDescription; }
        }

        string myPluginDescription = "This module is the area MachineAndPreventive form";
        public string mAuthor
        {
            get { return myPluginAuthor; }
        }

        string myPluginVersion = "1.0.0";
        public string mVersion
        {
            get { return myPluginVersion; }
        }

        string myGroupKey = "Maintenance";
        public string mGroupKey
        {
            get { return myGroupKey; }
        }

        string myItemKey = "MachineAndPreventive";
        public string mItemKey
        {
            get { return myItemKey; }
        }

        string myImageName = @"images\ChartOfAccount.png";
        public string mImageName
        {
            get { return myImageName; }
        }
        /// <summary>
        /// Converting the enum member yields its underlying integer, so the id follows whatever
        /// value the enum assigns.
        /// </summary>
        int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.MachineAndPreventive);
        public int mModuleId
        {
            get { return myModuleId; }
        }

        /// <summary>
        /// Created at construction so mForm is non-null before Initialize, which replaces this
        /// instance with a new one.
        /// </summary>
        Form myForm = new Default();
        public Form mForm
        {
            get { return myForm; }
        }

        /// <summary>
        /// Set Host first, because the new form copies Host only at this moment.
        /// </summary>
        public void Initialize()
        {
            myForm = new Default();
            ((Default)myForm).PluginHost = this.Host;
            ((Default)myForm).Plugin = this;
        }

        public void Dispose()
        {
        }

        string myModulePart = "Qiss";
        public string mModulePart
        {
            get { return myModulePart; }
        }
        #endregion

    }
}
