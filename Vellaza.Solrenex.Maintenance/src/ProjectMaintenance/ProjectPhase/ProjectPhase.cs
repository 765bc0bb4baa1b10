/*
 * Exposes a maintenance screen to a plugin host through IPlugin. Read-only properties return fixed
 * metadata strings and a module id. The host is expected to assign Host before calling Initialize,
 * which replaces the form built at field initialization with a fresh Default and gives it the host
 * and this plugin.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectPhase
{
    public class ProjectPhase : IPlugin
    {
        # region MemberVariables

        private IPluginHost myPluginHost = null;
        private string myPluginName = "12.5.14 ProjectPhase";
        private string myPluginAuthor = "Jorin";
        private string myPluginDescription = "This module is the area ProjectPhase form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Maintenance";
        private string myItemKey = "ProjectPhase"; 
        private string myImageName = "images\\ChartOfAccount.png";
        /// <summary>
        /// The module id is the integer value of the ProjectPhase member of Modules.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Solrenex.BusinessEntities.Modules.ProjectPhase);
        private string myModulePart = "Qiss";
        private System.Windows.Forms.Form myForm = new Default();
        # endregion

        #region "IPlugin Members:-"

        public IPluginHost Host
        {
            get { return this.myPluginHost; }
            set { this.myPluginHost = value; }
        }

        public string mName
        {
            get { return myPluginName; }
        }

        public string mDescription
        {
            get { return myPluginDescription; }
        }

        public string mAuthor
        {
            get { return myPluginAuthor; }
        }

        public string mVersion
        {
            get { return myPluginVersion; }
        }

        public string mGroupKey
        {
            get { return myGroupKey; }
        }

        public string mItemKey
        {
            get { return myItemKey; }
        }

        public string mImageName
        {
            get { return myImageName; }
        }

        public int mModuleId
        {
            get { return this.myModuleId; }
        }

        /// <summary>
        /// Returns whichever form was created last, so a reference taken before Initialize points
        /// to the earlier instance, which has no host or plugin set.
        /// </summary>
        public Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            this.myForm = new Default();
            Default defaultForm = (Default)this.myForm;
            // Host must already be assigned; otherwise the form receives the initial null.
            defaultForm.PluginHost = this.Host;
            defaultForm.Plugin = this;
        }

        public void Dispose()
        {
        }

        public string mModulePart
        {
            get { return myModulePart; }
        }

        # endregion
    }
}
