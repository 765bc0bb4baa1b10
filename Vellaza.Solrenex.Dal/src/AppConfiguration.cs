using System.Configuration;
using System.Data.Common;

namespace Vellaza.Solrenex.Dal
{
    /// <summary>
    /// Opens the way to the database named "Vellaza.Solrenex" in the configuration file; its
    /// providerName picks the ADO.NET provider.
    /// </summary>
    public static class AppConfiguration
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Vellaza.Solrenex"].ConnectionString; }
        }

        /// <summary>
        /// A command whose connection is set but not opened.
        /// </summary>
        public static DbCommand CreateCommand()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Vellaza.Solrenex"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection.CreateCommand();
        }
    }
}
