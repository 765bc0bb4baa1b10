/*
 * Exposes a maintenance screen to a plugin host as an IPlugin. It reports fixed descriptive values
 * through read-only properties and builds a Default form that is wired to the host and to this
 * plugin. The host must be assigned before Initialize is called, because Initialize copies the
 * host reference into the form at that moment.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll.ChartOfAccountsBll;


namespace Vellaza.Solrenex.Maintenance.TypeOfIndustry
{
    public class TypeOfIndustry : IPlugin
    {
        #region Host

        #region Private Fields

        /// <summary>
        /// Stays null until the host assigns Host, so a form built before then receives a null
        /// PluginHost.
        /// </summary>
        private IPluginHost myPluginHost = null;

        #endregion

        #region mHost

        public IPluginHost Host
        {
            get { return myPluginHost; }
            // Replacing the host here does not update a form that was already initialized, because
            // that form keeps the reference it was given.
            set { myPluginHost = value; }
        }
        #endregion

        #endregion

        #region Plugin Properties

        #region Private Fields

        private string myPluginName = "13.5 TypeOfIndustry";
        private string myPluginAuthor = "Alex Doe";
        private string myPluginDescription = "This module is the area TypeOfIndustry form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Administrator";
        private string myItemKey = "TypeOfIndustry";
        private string myImageName = @"images\ChartOfAccount.png";
        /// <summary>
        /// The module number comes from the Modules.TypeOfIndustry value converted to int, so it follows
        /// that enum rather than a literal.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.TypeOfIndustry);
        private string myModulePart = "Qiss";

	    #endregion

        #region mName

        /// <summary>
        /// This and the other m-prefixed properties only return values fixed at construction and
        /// have no setters.
        /// </summary>
        public string mName
        {
            get { return myPluginName; }
        }
        #endregion
        #region mDescription

        public string mDescription
        {
            get
            {
                return myPluginDescription;
            }
        }

	    #endregion
        #region mAuthor

        public string mAuthor
        {
            get
            {
                return myPluginAuthor;
            }
        }

	    #endregion
        #region mVersion

        public string mVersion
        {
            get
            {
                return myPluginVersion;
            }
        }

	    #endregion
        #region mGroupKey

        public string mGroupKey
        {
            get { return myGroupKey; }
        }

	    #endregion
        #region mItemKey

        public string mItemKey
        {
            get
            {
                return myItemKey;
            }
        }

	    #endregion
        #region mImageName

        public string mImageName
        {
            get { return myImageName; }
        }

	    #endregion
        #region mModuleID

        public int mModuleId
        {
            get { return myModuleId; }
        }

	    #endregion
        #region mForm

        /// <summary>
        /// The field initializer creates a Default that never gets PluginHost or Plugin, so mForm
        /// returns an unwired form until Initialize runs.
        /// </summary>
        private Form myForm = new Default();
        public Form mForm
        {
            get { return myForm; }
        }
        public void Initialize()
        {
            // Every call builds a fresh form and discards the previous one without disposing it.
            myForm = new Default();
            // The cast cannot yield null because myForm was just assigned a Default.
            Default form = (myForm as Default);
            form.PluginHost = Host;
            form.Plugin = this;
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Nothing is released here, including the form held in myForm.
        /// </summary>
        public void Dispose()
        {

        }

	    #endregion
        #region mModulePart

        public string mModulePart
        {
            get { return myModulePart; }
        }
        #endregion

        #endregion
    }
}
