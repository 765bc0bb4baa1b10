// Namespaces that Canvass imports (`using Vellaza.Solrenex.Reports;` ...) but whose types it never
// uses; one placeholder type each, so that the names resolve.
namespace Vellaza.Solrenex.Reports { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.Reports.CrystalReports { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.BusinessRule { public static class NamespaceAnchor { } }
