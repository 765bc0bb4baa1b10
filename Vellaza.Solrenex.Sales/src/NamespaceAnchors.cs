// Namespaces that the sales forms import (`using Vellaza.Solrenex.Sales.Reports;` ...) but whose
// types they never use; one placeholder type each, so that the names resolve.
namespace Vellaza.Solrenex.Sales.Reports { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.Sales.SalesReport { public static class NamespaceAnchor { } }
