/*
 * Extension method that maps each column name of a data record to its ordinal; a duplicate column
 * name makes Dictionary.Add throw ArgumentException.
 */
using System.Collections.Generic;
using System.Data;

namespace Vellaza.Solrenex.Dal
{
    public static class FieldNames
    {
        public static Dictionary<string, int> GetAllNames(this IDataRecord record)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();

            for (var i = 0; i < record.FieldCount; ++i)
            {
                result.Add(record.GetName(i), i);
            }

            return result;
        }
    }
}
