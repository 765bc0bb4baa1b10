// Stand-in for PdfiumViewer, written from this repository's callers only: they import the namespace and use
// none of its types, so this one placeholder type is all it holds.
namespace PdfiumViewer
{
    public static class NamespaceAnchor { }
}
