using System;

namespace Vellaza.Solrenex.Utilities
{
    /// <summary>
    /// A form whose combos can be bound again, e.g. after a maintenance form added an entry.
    /// </summary>
    public interface IComboSelection
    {
        void RefreshAllSelection();
    }

    /// <summary>
    /// A form that reports the number of rows its list shows.
    /// </summary>
    public interface IRowCountUpdater
    {
        void UpdateRowCount(int rowCount);
    }
}

namespace Vellaza
{
    /// <summary>
    /// A module form that tells the main window its rights for the toolbar. It sits in the root
    /// namespace, which both the main window (Vellaza.Pelnonix.Win) and the forms see.
    /// </summary>
    public interface IPermissionProvider
    {
        event EventHandler<PermissionChangedEventArgs> PermissionsChanged;
    }

    public class PermissionChangedEventArgs : EventArgs
    {
        public bool AllowSelect { get; set; }
        public bool AllowInsert { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowPrint { get; set; }
    }
}
