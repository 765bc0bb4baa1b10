// Namespaces that other parts import or alias (`using Vellaza.Pelnonix.Utilities.Data;`,
// `using Template = Vellaza.Pelnonix.Utilities.Template;` …) but whose types they never use;
// one placeholder type each, so that the names resolve.
namespace Vellaza.Pelnonix.Utilities.Data { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.Message { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.Framework.ExceptionManagement { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.Utilities { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.Constants { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.Template { public static class NamespaceAnchor { } }
namespace Vellaza.Pelnonix.Utilities.MemoAllType { public static class NamespaceAnchor { } }
