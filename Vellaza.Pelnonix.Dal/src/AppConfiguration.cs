using System.Configuration;
using System.Data.Common;

namespace Vellaza.Pelnonix.Dal
{
    /// <summary>
    /// Gives the data layer its commands, from the connection string named "Vellaza.Pelnonix" in the
    /// program's configuration file (its providerName picks the ADO.NET provider).
    /// </summary>
    public static class AppConfiguration
    {
        private const string ConnectionName = "Vellaza.Pelnonix";

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings[ConnectionName]?.ConnectionString; }
        }

        /// <summary>
        /// A command whose connection is set but not opened.
        /// </summary>
        public static DbCommand CreateCommand()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionName];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection.CreateCommand();
        }
    }
}
