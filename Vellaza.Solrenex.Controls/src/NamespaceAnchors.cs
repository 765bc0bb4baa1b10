// Namespaces that other parts import (`using Vellaza.Solrenex.Controls.Grid;` ...) but whose types
// they never use; one placeholder type each, so that the names resolve.
namespace Vellaza.Solrenex.Controls.Grid { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.Controls.Common { public static class NamespaceAnchor { } }
namespace Vellaza.Solrenex.Utilities.Constants { public static class NamespaceAnchor { } }
