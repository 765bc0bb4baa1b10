// The accounts payable ViewTransaction.Designer.cs imports this namespace
// (`using Vellaza.Pelnonix.Controls.GridBatchInsert;`) and uses none of its types; this
// placeholder makes the name resolve.
namespace Vellaza.Pelnonix.Controls.GridBatchInsert
{
    public static class NamespaceAnchor { }
}
