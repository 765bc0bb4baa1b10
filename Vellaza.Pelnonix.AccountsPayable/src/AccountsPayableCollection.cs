namespace Vellaza.Pelnonix.AccountsPayable
{
    using System;
    
    public class AccountsPayableCollection : Vellaza.Pelnonix.PluginInterface.IPlugin
    {
        public Vellaza.Pelnonix.PluginInterface.IPluginHost Host { get { return myPluginHost; } set { myPluginHost = value; } }
        public string mName { get { return myPluginName; } }
        public string mDescription { get { return myPluginDescription; } }
        public string mAuthor { get { return myPluginAuthor; } }
        public string mVersion { get { return myPluginVersion; } }
        public string mGroupKey { get { return myGroupKey; } }
        public string mItemKey { get { return myItemKey; } }
        public string mImageName { get { return myImageName; } }
        public int mModuleId { get { return myModuleId; } }
        public System.Windows.Forms.Form mForm { get { return myForm; } }

        public void Initialize()
        {
            myForm = new Vellaza.Pelnonix.AccountsPayable.Default();

            (myForm as Vellaza.Pelnonix.AccountsPayable.Default).PluginHost = Host;
            (myForm as Vellaza.Pelnonix.AccountsPayable.Default).Plugin = this;
        }

        public void Dispose()
        {

        }

        private Vellaza.Pelnonix.PluginInterface.IPluginHost myPluginHost = null;
        private string myPluginName = "1.8.1 Accounts Payable Voucher";
        private string myPluginAuthor = "Alex Morgan";
        private string myPluginDescription = "This module is the area maintenance form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Purchasing";
        private string myItemKey = "AccountsPayable";
        private string myImageName = @"images\AccountsPayable.png";
        private int myModuleId = Convert.ToInt32(Vellaza.Pelnonix.BusinessEntities.Modules.AccountsPayableCollection);
        public string mModulePart { get { return myModulePart; } }
        private string myModulePart = "Qiss";

        private System.Windows.Forms.Form myForm = new Vellaza.Pelnonix.AccountsPayable.Default();
    }
    
}
