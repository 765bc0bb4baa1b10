/*
 * Makes the audit trail screen available to a plugin host. The class holds fixed values that the
 * host reads through the m-prefixed properties, and it owns one Default form. Setting Host and
 * calling Initialize both pass the host and this plugin to the current form. Initialize first
 * replaces that form, so Host must already be set for the new form to receive it.
 */
using System;

namespace Vellaza.Pelnonix.CompanyProfile.AuditTrail
{
    public class AuditTrail : Vellaza.Pelnonix.PluginInterface.IPlugin
    {
        private Vellaza.Pelnonix.PluginInterface.IPluginHost myPluginHost = null;

        #region Properties

        // IPlugin Specific Information
        private String myPluginName = "Audit Trail";
        private String myPluginAuthor = "Alex Doe";
        private String myPluginDescription = "This Combines the User Control and Plugin Class into one Class";
        private String myPluginVersion = "1.0.0";
        private String myGroupKey = Vellaza.Pelnonix.BusinessEntities.Modules.Administrator.ToString();
        private String myItemKey = "AuditTrail";
        private String myImageName = @"images\Assintance.png";
        /// <summary>
        /// This is the enum member's underlying integer. Default_Load passes the same value when it
        /// checks the user's rights.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.AuditTrail);
        private String myModulePart = "Logistics";

        /// <summary>
        /// The form is created at construction, so a Host set before Initialize has a form to wire
        /// into. The casts in Host and Initialize need this to be a Default.
        /// </summary>
        private System.Windows.Forms.Form myForm = new Default();

        public AuditTrail()
        {
        }
        #endregion

        #region IPlugin Members

        public Vellaza.Pelnonix.PluginInterface.IPluginHost Host
        {
            get { return myPluginHost; }
            set
            {
                // The host is stored first, because the form is then given Host, which reads this
                // field.
                myPluginHost = value;
                Default ctl = (Default)myForm;
                ctl.PluginHost = Host;
                ctl.Plugin = this;
            }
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
            get { return myModuleId; }
        }

        public System.Windows.Forms.Form mForm
        {
            get { return myForm; }
        }

        public void Initialize()
        {
            // This replaces the form, so a reference taken earlier from mForm still points at the
            // old form. If Host was never set, the new form gets null.
            myForm = new Default();
            Default ctl = (Default)myForm;
            ctl.PluginHost = Host;
            ctl.Plugin = this;
        }

        #endregion


        #region IPlugin Members


        public void Dispose()
        {

        }

        #endregion

        #region IPlugin Members


        public string mModulePart
        {
            get { return myModulePart; }
        }

        #endregion
    }
}
