// Stand-in for SQL Server, written from this repository's callers only: the columns that a save
// procedure stores a parameter under when the readers of its table read that value by another name.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Vellaza.SqlServerStandIn
{
    internal sealed partial class Store
    {
        // <entity>.<parameter> → column. syBa_spCustomerInsertUpdateSingleItem is sent @payment_terms,
        // and CustomerDB reads the customer's terms back from `terms` (CustomerDB.cs:159-161, 264-279).
        private static readonly Dictionary<string, string> StoredAs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Customer.payment_terms"] = "terms",
        };

        private static string Column(string entity, DbParameter parameter)
        {
            string name = Key(parameter.ParameterName);
            return StoredAs.TryGetValue(entity + "." + name, out string column) ? column : name;
        }
    }
}
