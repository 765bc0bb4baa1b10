// ViewTransaction.Designer.cs imports this namespace but uses none of its types.
namespace Vellaza.Pelnonix.ChartOfAccounts { public static class NamespaceAnchor { } }
