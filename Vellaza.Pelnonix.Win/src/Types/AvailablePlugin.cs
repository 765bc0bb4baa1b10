using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.Win.Types
{
    /// <summary>
    /// One plugin found by the scan and the assembly it came from.
    /// </summary>
    public class AvailablePlugin
    {
        public IPlugin Instance { get; set; }
        public string AssemblyPath { get; set; }
    }
}
