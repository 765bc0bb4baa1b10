/*
 * Scans the top-level .dll files of a folder in case-insensitive name order. It loads each
 * assembly and creates one instance of every public, non-abstract type that implements IPlugin,
 * giving each instance this object as its host. FindPlugins clears the list first, so a rescan
 * replaces earlier entries rather than adding to them. ClosePlugins disposes every instance and
 * empties the list.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Vellaza.Pelnonix.PluginInterface;

namespace Vellaza.Pelnonix.Win
{
    /// <summary>
    /// Finds the plugins in the assemblies of a folder and keeps one instance of each.
    /// </summary>
    public class PluginServices : IPluginHost
    {
        private Types.AvailablePlugins colAvailablePlugins = new Types.AvailablePlugins();

        public PluginServices()
        {
        }

        public Types.AvailablePlugins AvailablePlugins
        {
            get { return colAvailablePlugins; }
            // Replaces the whole collection, and later scans fill the new one.
            set { colAvailablePlugins = value; }
        }

        public void FindPlugins(string Path)
        {
            colAvailablePlugins.Clear();

            // In name order, as Windows lists a folder: where two plugins share a key, the first one found is opened.
            foreach (string fileOn in Directory.GetFiles(Path, "*.dll", SearchOption.TopDirectoryOnly).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                // Each file is handled on its own, so one unusable DLL does not stop the scan.
                AddPlugin(fileOn);
            }
        }

        public void ClosePlugins()
        {
            foreach (Types.AvailablePlugin pluginOn in colAvailablePlugins)
            {
                pluginOn.Instance.Dispose();
                // Nulls the reference after Dispose so the entry no longer holds the instance.
                pluginOn.Instance = null;
            }
            colAvailablePlugins.Clear();
        }

        private void AddPlugin(string FileName)
        {
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(FileName).GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When only some types fail to load, their slots in ex.Types are null; the types
                // that did load are still examined.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException || ex is FileNotFoundException)
            {
                // DLLs that are not .NET assemblies, or that cannot be loaded, are skipped without
                // a message. Any other exception propagates to the caller.
                return;
            }

            foreach (Type pluginType in types)
            {
                // Interfaces and abstract classes are excluded by IsAbstract, and non-public types
                // by IsPublic.
                if (!pluginType.IsPublic || pluginType.IsAbstract || !typeof(IPlugin).IsAssignableFrom(pluginType))
                    continue;

                Types.AvailablePlugin newPlugin = new Types.AvailablePlugin();
                newPlugin.AssemblyPath = FileName;
                try
                {
                    // Exceptions thrown by a plugin's constructor arrive wrapped in
                    // TargetInvocationException. Only that type is skipped; other types in the
                    // same assembly are still tried.
                    newPlugin.Instance = (IPlugin)Activator.CreateInstance(pluginType);
                }
                catch (TargetInvocationException)
                {
                    continue;
                }
                // The host is set before the plugin joins the list. Initialize is not called here.
                newPlugin.Instance.Host = this;

                // One assembly can yield several entries, all sharing the same AssemblyPath.
                colAvailablePlugins.Add(newPlugin);
            }
        }
    }
}
