/*
 * Describes a plug-in to its host: the name, description, group and item keys, image path, module
 * id and module part are fixed field values exposed through read-only properties, and mForm
 * returns the form instance. Host is the only property with a setter. A form is created when the
 * object is constructed, and each Initialize call replaces it with a new instance, so mForm
 * returns a different form after every Initialize. Dispose does nothing.
 */
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Procurement
{
    public class TransactionViewer : IPlugin
    {
        #region "Plug-in Properties"

        private IPluginHost myPluginHost = null;
        private string myPluginName = "Transaction Viewer";
        private string myPluginAuthor = "Jordan Blake";
        private string myPluginDescription = "This module is the TransactionViewer form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Purchasing";
        private string myItemKey = "TransactionViewer";
        private string myImageName = @"images\canvass_50pxs.png";
        /// <summary>
        /// The module id is the Canvass enum value converted to int.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.Canvass);
        private string myModulePart = "Qiss";
        /// <summary>
        /// Created at construction, so mForm is not null even before Initialize runs.
        /// </summary>
        private System.Windows.Forms.Form myForm = new HistoryTable.TransactionViewer();


        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
        }

        public String mName
        {
            get { return myPluginName; }
        }

        public String mDescription
        {
            get { return myPluginDescription; }
        }

        public String mAuthor
        {
            get { return myPluginAuthor; }
        }

        public String mVersion
        {
            get { return myPluginVersion; }
        }

        public String mGroupKey
        {
            get { return myGroupKey; }
        }

        public String mItemKey
        {
            get { return myItemKey; }
        }

        public String mImageName
        {
            get { return myImageName; }
        }

        public int mModuleId
        {
            get { return myModuleId; }
        }

        public System.Windows.Forms.Form mForm
        {
            get { return myForm; }
        }
        public void Initialize()
        {
            myForm = new HistoryTable.TransactionViewer();
        }

        public void Dispose()
        {

        }

        #endregion
        public string mModulePart
        {
            get { return myModulePart; }
        }
    }
}
