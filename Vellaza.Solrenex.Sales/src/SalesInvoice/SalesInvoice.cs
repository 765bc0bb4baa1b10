/*
 * Registers the sales invoice screen as a plugin: the host reads the fixed name, menu group and
 * item keys, image path, module id and module part through the read-only properties, and takes the
 * form from mForm. The host should set Host before calling Initialize, because Initialize builds a
 * fresh Default form and hands it the host and this plugin.
 */
using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Bll;

namespace Vellaza.Solrenex.Sales.SalesInvoice
{
    public class SalesInvoice : IPlugin
    {
        IPluginHost myPluginHost = null;
        string myPluginName = "2.4 Sales Invoice";
        string myPluginAuthor = "Jordan Vale";
        string myPluginDescription = "This module is the SalesInvoice form";
        string myPluginVersion = "1.0.0";

        string myGroupKey = "Sales";
        string myItemKey = "SalesInvoice";
        string myImageName = @"images\purchase_request_50px.png";
        /// <summary>
        /// Module id is the integer value of the Modules.SalesInvoice enum member, converted once
        /// when the plugin object is created.
        /// </summary>
        int myModuleId = Convert.ToInt32(Modules.SalesInvoice);
        string myModulePart = "Qiss";
        /// <summary>
        /// Created here so mForm is never null, but Initialize replaces it with a new instance that
        /// has PluginHost and Plugin set.
        /// </summary>
        Form myForm = new Default();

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
            // A new form on each call, so state left on an earlier form is dropped; Host is read
            // at this moment, so a later change to Host does not reach this form.
            myForm = new Default();
            Default default1 = (Default)myForm;
            default1.PluginHost = this.Host;
            default1.Plugin = this;
        }

        public void Dispose()
        {
            
        }

        public string mModulePart
        {
            get { return myModulePart; }
        } 
    }
}
