/*
 * Holds one PluginServices instance, shared application-wide through a static field.
 */
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.Win
{
    public class Global
    {
        public static PluginServices Plugins = new PluginServices();
    }
}
