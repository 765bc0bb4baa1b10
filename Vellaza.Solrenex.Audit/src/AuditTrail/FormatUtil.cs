using System;
using System.Security.Cryptography;

namespace Vellaza.Solrenex.Audit.AuditTrail
{
    /// <summary>
    /// String and formatting utility functions
    /// </summary>
    public static class FormatUtil
    {
        /// <summary>
        /// Display only first 3 letters of database name; replace original name for hiding db name.
        /// </summary>
        /// <param name="originalName"></param>
        /// <returns></returns>
        public static string MaskDatabaseName(string originalName)
        {
            // Null, empty and names of up to three characters come back as given.
            if (string.IsNullOrEmpty(originalName) || originalName.Length < 4)
            {
                return originalName;
            }
            char[] value = new char[originalName.Length];
            for (int i = 0; i < value.Length; i++)
                value[i] = '*';
            // Three visible characters are followed by one asterisk per original character, so
            // "Payroll" (7) becomes "Pay" plus 7 asterisks, 10 characters.
            return originalName.Substring(0, 3) + new string(value);
        }
    }
}
