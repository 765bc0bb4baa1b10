// Namespaces that the Product form imports but whose types it never uses; one placeholder each.
namespace Vellaza.Solrenex.MaintenanceUI { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.SupplierUI { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.Maintenance.ProjectMaintenance.ProjectViewer { public static class NamespaceAnchor { } }
