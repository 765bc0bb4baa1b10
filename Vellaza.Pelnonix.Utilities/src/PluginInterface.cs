using System.Windows.Forms;

namespace Vellaza.Pelnonix.PluginInterface
{
    /// <summary>
    /// A module the main window finds in the assemblies beside it: its key, its access module id
    /// and the form it opens.
    /// </summary>
    public interface IPlugin
    {
        IPluginHost Host { get; set; }
        string mName { get; }
        string mDescription { get; }
        string mAuthor { get; }
        string mVersion { get; }
        string mGroupKey { get; }
        string mItemKey { get; }
        string mImageName { get; }
        int mModuleId { get; }
        string mModulePart { get; }
        Form mForm { get; }
        void Initialize();
        void Dispose();
    }

    /// <summary>
    /// The program that hosts the plugins.
    /// </summary>
    public interface IPluginHost
    {
    }

    /// <summary>
    /// The toolbar actions of the main window, carried out by the active module form.
    /// </summary>
    public interface ICRUD
    {
        void NewRecord();
        int SaveRecords();
        void CancelTransaction();
        void DeleteRecords();
        void PrintRecords();
    }
}
