/*
 * Exposes the payroll entry form through IPlugin. It supplies fixed strings for name, description,
 * author, version, menu group and item keys and image path, along with the module id and the form
 * instance. Host stores whatever IPluginHost is assigned, and Initialize builds a fresh
 * PayrollEntryForm, which mForm then returns.
 */
using System;
using Vellaza.Pelnonix.PluginInterface;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.PaymentVoucher
{
    public class PayrollEntry : IPlugin
    {
        private IPluginHost myPluginHost = null;
        private string myPluginName = "Payroll Entry";
        private string myPluginAuthor = "Sam Porter";
        private string myPluginDescription = "This module is the payroll entry form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Accounting";
        private string myItemKey = "PayrollEntry";
        private string myImageName = @"images\PayrollEntry.png";
        /// <summary>
        /// The Modules value is stored as its integer so that mModuleId can return it directly.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.PaymentVoucherPayroll);
        private string myModulePart = "Qiss";
        /// <summary>
        /// A form exists from construction, so mForm returns a form even before Initialize is
        /// called.
        /// </summary>
        private Form myForm = new PayrollEntryForm();

        #region IPlugin Members
        public void Initialize()
        {
            // Replaces the form created at construction. After this, mForm returns the new
            // instance.
            myForm = new PayrollEntryForm();
        }

        public void Dispose()
        {
        }

        public IPluginHost Host
        {
            get { return myPluginHost; }
            set { myPluginHost = value; }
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

        public string mModulePart
        {
            get { return myModulePart; }
        }

        public int mModuleId
        {
            get { return myModuleId; }
        }

        public Form mForm
        {
            get
            {
                return myForm;
            }
        }
        #endregion
    }
}
