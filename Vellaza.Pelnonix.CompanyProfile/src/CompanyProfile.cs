using System;
using System.Windows.Forms;
using Vellaza.Pelnonix.PluginInterface;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.CompanyProfile
{
    /// <summary>
    /// Plug-in entry point: exposes fixed descriptive values to the host and builds the main form
    /// on Initialize, so Host must be assigned before Initialize runs.
    /// </summary>
    public class CompanyProfile : IPlugin
    {
        /// <summary>
        /// Represents the host that implements the <see cref="IPluginHost"/> interface.
        /// </summary>
        private IPluginHost myPluginHost = null;

        /// <summary>
        /// Gets or sets the host object
        /// </summary>
        public IPluginHost Host
        {
            get { return myPluginHost; }
            // Stored as given, including null; Initialize copies this value into the form, so a
            // later change does not reach a form already created.
            set { myPluginHost = value; }
        }

        /// <summary>
        /// The plug-in's Name. This property should be used when you want to display the name of the
        /// plug-in.
        /// </summary>
        private string myPluginName = "13.3 Company Profile";

        /// <summary>
        /// Gets the name of the plug-in
        /// </summary>
        public string mName
        {
            get { return this.myPluginName; }
        }

        /// <summary>
        /// Represents the author of the plugin
        /// </summary>
        private string myPluginAuthor = "Sam";

        /// <summary>
        /// Represents the short description of the plugin
        /// </summary>
        private string myPluginDescription = "This Combines the User Control and Plugin Class into one Class";

        /// <summary>
        /// Gets the description of the plug-in. Contains a short description that describes the
        /// purpose and what the plugin does.
        /// </summary>
        public string mDescription
        {
            get { return this.myPluginDescription; }
        }

        /// <summary>
        /// Gets the Author of the plugin
        /// </summary>
        public string mAuthor
        {
            get { return this.myPluginAuthor; }
        }

        /// <summary>
        /// Represents the version
        /// </summary>
        private string myPluginVersion = "1.0.0";

        /// <summary>
        /// Gets the version number of the plug-in. This should be in the format of MajorNumber.MinorNumber.Build
        /// </summary>
        public string mVersion
        {
            get { return this.myPluginVersion; }
        }

        /// <summary>
        /// Represents the group key the plugin belongs to in the menu
        /// </summary>
        private string myGroupKey = "Administrator";

        /// <summary>
        /// Gets the group key this plugin belongs to
        /// </summary>
        public string mGroupKey
        {
            get
            {
                // The group and item keys together identify this plug-in's entry in the host menu.
                return this.myGroupKey;
            }
        }

        /// <summary>
        /// Represents the item key of the plugin
        /// </summary>
        private string myItemKey = "CompanyProfile";

        /// <summary>
        /// Gets the item key of the plugin
        /// </summary>
        public string mItemKey
        {
            get { return myItemKey; }
        }

        /// <summary>
        /// Represents the Plugin image name
        /// </summary>
        private string myImageName = @"images\Assintance.png";

        /// <summary>
        /// Gets the image name
        /// </summary>
        public string mImageName
        {
            get
            {
                // A relative path, resolved against whatever base directory the host uses when
                // loading images.
                return myImageName;
            }
        }

        /// <summary>
        /// Represents the Module in which the plugin belongs to in the application
        /// </summary>
        private int myModuleId = Convert.ToInt32(Modules.Logistics);

        /// <summary>
        /// Gets the ModuleID in which the plugin belongs to
        /// </summary>
        public int mModuleId
        {
            get
            {
                // Computed once from the Modules enum when the plug-in object is constructed;
                // Convert.ToInt32 gives the enum's underlying value.
                return myModuleId;
            }
        }

        /// <summary>
        /// Represents the form to appear on the Workspace when the plug-in has been selected by the user
        /// </summary>
        private Form myForm = new Default();

        /// <summary>
        /// Loads the form to appear on the Workspace of Pelnonix
        /// </summary>
        public Form mForm
        {
            // Before Initialize this returns the form created by the field initializer, which has
            // no PluginHost or Plugin set; after Initialize it returns a new instance, so callers
            // should read it only after Initialize.
            get { return this.myForm; }
        }

        /// <summary>
        /// Initializes the plug-in. This sets the host for the plug-in, creates an instance of the
        /// plug-in's main form, and wires events if needed
        /// </summary>
        public void Initialize()
        {
            // Creates an instance of the class that represents the plug-in's main form
            myForm = new Default();
            // Cast the plug-in's main form into the class object so that we have access to it's properties
            Default formObject = (Default)myForm;
            // Set the host for the plug-in's main form Class instance.
            formObject.PluginHost = this.Host;
            // Pass the plugin object
            formObject.Plugin = this;
        }

        /// <summary>
        /// Disposes and releases the resources used to create and work the plug-in
        /// </summary>
        public void Dispose()
        {

        }


        /// <summary>
        /// Represents the Module part
        /// </summary>
        string myModulePart = "Logistics";
        /// <summary>
        /// Gets the ModulePart Name
        /// </summary>
        public string mModulePart
        {
            // Plain text kept separately from mModuleId; nothing here ties the two together, so
            // changing one does not change the other.
            get { return myModulePart; }
        }
    }
}
