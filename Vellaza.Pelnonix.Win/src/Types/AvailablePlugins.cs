/*
 * Keeps plugin entries in a non-generic collection, with typed add and remove and a lookup by the
 * instance's key or by assembly path.
 */
namespace Vellaza.Pelnonix.Win.Types
{
    using System.Collections;

    public class AvailablePlugins : CollectionBase
    {
        public void Add(AvailablePlugin pluginToAdd)
        {
            List.Add(pluginToAdd);
        }

        public void Remove(AvailablePlugin pluginToRemove)
        {
            List.Remove(pluginToRemove);
        }

        public AvailablePlugin Find(string pluginNameOrPath)
        {
            AvailablePlugin available = null;
            // Scans in insertion order and returns the first entry whose key or path matches, or
            // null when none does.
            foreach (AvailablePlugin plugin in List)
            {
                if (plugin.Instance.mItemKey.Equals(pluginNameOrPath) || plugin.AssemblyPath.Equals(pluginNameOrPath))
                {
                    available = plugin;
                    break;
                }
            }
            return available;
        }
    }
}
