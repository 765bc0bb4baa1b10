/*
 * Exposes the purchase journal as a plug-in: read-only properties report fixed name, grouping,
 * image and module values, and mForm hands the host a Default form. The host is expected to assign
 * Host and then call Initialize, which builds a new form wired to that host and to this plug-in.
 * Settable properties at the end carry the fields of one purchase entry.
 */
using Vellaza.Pelnonix.Utilities;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Procurement
{
    public class PurchaseJournal : IPlugin
    {
        #region "Plug-in Properties"

        /// <summary>
        /// Stays null until the caller assigns Host; Initialize passes on whatever value is held at
        /// that moment.
        /// </summary>
        private IPluginHost myPluginHost = null;
        private string myPluginName = "1.6 Purchase Book";
        private string myPluginAuthor = "Jordan Blake";
        private string myPluginDescription = "This module is the PurchaseJournal form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Purchasing";
        private string myItemKey = "PurchaseJournal";
        private string myImageName = @"images\canvass_50pxs.png";
        /// <summary>
        /// Integer value of the Modules.PurchaseJournal enum member, fixed when the object is
        /// constructed.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.PurchaseJournal);
        private string myModulePart = "Qiss";
        /// <summary>
        /// A form exists from construction, so mForm is non-null before Initialize, which replaces
        /// it.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();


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
        /// <summary>
        /// Set Host before calling this, because the new form gets the current value. Anyone who
        /// read mForm earlier still holds the old, unwired form.
        /// </summary>
        public void Initialize()
        {
            myForm = new Procurement.Default();
            ((Procurement.Default)myForm).PluginHost = Host;
            ((Procurement.Default)myForm).Plugin = this;
        }

        /// <summary>
        /// Nothing is released here; the form is not disposed.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
        public string mModulePart
        {
            get { return myModulePart; }
        }
        /// <summary>
        /// Nothing in this class fills or validates these entry fields.
        /// </summary>
        public DateTime mDate { get; set; }
        public string mSuppliersTin { get; set; }
        public string mSuppliersName { get; set; }     
        public string mAddress { get; set; }
        public string mReportDescription { get; set; }
        public string mRefNo { get; set; }
        public decimal mAmount { get; set; }
        public decimal mVat { get; set; }
        public decimal mNetPurchase { get; set; }
        public string mPeriodDate { get; set; }
    }
}
