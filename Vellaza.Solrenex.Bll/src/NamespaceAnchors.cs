// Namespaces that other parts import (`using Vellaza.Solrenex.Bll.ChartOfAccountsBll;`) but whose
// types they never use; one placeholder type each, so that the names resolve.
namespace Vellaza.Solrenex.Bll.ChartOfAccountsBll { public static class NamespaceAnchor { } }
