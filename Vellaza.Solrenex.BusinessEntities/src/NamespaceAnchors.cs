// Namespaces that other parts import (`using Vellaza.Solrenex.BusinessEntities.Maintenance;`) but
// whose types they never use; one placeholder type each, so that the names resolve.
namespace Vellaza.Solrenex.BusinessEntities.Maintenance { public static class NamespaceAnchor { } }
