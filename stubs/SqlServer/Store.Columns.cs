// Stand-in for SQL Server, written from this repository's callers only: the columns that a save
// procedure stores a parameter under when the readers of its table read that value by another name.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Vellaza.SqlServerStandIn
{
    internal sealed partial class Store
    {
        // <entity>.<parameter> → column. The customer, supplier and personnel saves send @payment_terms,
        // @payment_type (and @check_if_individual, @vat_rate), which their Dal classes read back from
        // `terms`, `payment_type_id`, `is_individual` and `tax_rate` (CustomerDB.cs:159-161,
        // SupplierDB.cs:185-188 and 277-280, PersonnelDB.cs:98-101 and 142-145). A collection
        // receipt line's @amount (its invoice's amount) is read back as `total_amount`
        // (CollectionReceiptsDetailDB.cs:133, 337).
        private static readonly Dictionary<string, string> StoredAs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Customer.payment_terms"] = "terms",
            ["Customer.payment_type"] = "payment_type_id",
            ["Customer.check_if_individual"] = "is_individual",
            ["Supplier.payment_terms"] = "terms",
            ["Supplier.payment_type"] = "payment_type_id",
            ["Supplier.check_if_individual"] = "is_individual",
            ["Personnel.payment_terms"] = "terms",
            ["Personnel.payment_type"] = "payment_type_id",
            ["Personnel.vat_rate"] = "tax_rate",
            ["CollectionReceiptsDetail.amount"] = "total_amount",
        };

        private static string Column(string entity, DbParameter parameter)
        {
            string name = Key(parameter.ParameterName);
            return StoredAs.TryGetValue(entity + "." + name, out string column) ? column : name;
        }
    }
}
