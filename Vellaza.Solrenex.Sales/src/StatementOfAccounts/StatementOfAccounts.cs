/*
 * Exposes the statement-of-accounts screen to a plugin host. The host reads fixed values through
 * the interface properties: name, description, author, version, group and item keys, image path,
 * module id and module part. It then sets Host and calls Initialize, which builds a fresh Default
 * form and gives it both the host and this plugin. Host must be assigned before Initialize,
 * because the form receives whatever Host holds at that moment.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.PluginInterface;


namespace Vellaza.Solrenex.Sales.StatementOfAccounts
{
    public class StatementOfAccounts : IPlugin
    {
        #region IPlugin Members

        private IPluginHost myPluginHost = null;
        private string myPluginName = "2.4 Sales Invoice";
        private string myPluginAuthor = "Jordan Reyes";
        private string myPluginDescription = "This module is the StatementOfAccounts form";
        private string myPluginVersion = "1.0.0";
        private string myGroupKey = "Sales";
        private string myItemKey = "StatementOfAccounts";
        private string myImageName = "images\\purchase_request_50px.png";
        /// <summary>
        /// The module id is the StatementOfAccounts member of Modules, converted with
        /// Convert.ToInt32.
        /// </summary>
        private int myModuleId = Convert.ToInt32(Vellaza.Solrenex.BusinessEntities.Modules.StatementOfAccounts);
        private string myModulePart = "Belvato";
        /// <summary>
        /// Initialize replaces this instance, so mForm returns it only if Initialize is never
        /// called.
        /// </summary>
        private Form myForm = new Default();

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
        public int mModuleId
        {
            get { return myModuleId; }
        }
        public Form mForm
        {
            get { return myForm; }
        }
        public void Initialize()
        {
            //sets the plugin itself to the form
            myForm = new Default();
            // This cast cannot fail, since myForm was assigned a Default on the line before.
            Default form = (Default)this.myForm;

            form.PluginHost = this.Host;
            form.Plugin = this;
        }
        public void Dispose()
        {


        }

        #endregion
        public String mModulePart
        {
            get { return myModulePart; }
        }
    }
}
