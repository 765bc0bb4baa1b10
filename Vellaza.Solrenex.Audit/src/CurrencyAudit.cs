/*
 * Compares a new and an old currency record and returns one edit-audit entry for each of code,
 * name, post and remarks that differs, in that order. Each entry is a fresh Audit filled by
 * LoadCommonData with user, table, row id and the Edit action, then given the field name and both
 * values as text. Equal copies give an empty collection.
 */
using System.Transactions;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities.Data;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CurrencyAudit
    {
        /// <summary>
        /// Example: renaming a currency and changing its remarks gives two entries, name then
        /// remarks. Both arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(Currency currency,
            Currency currencyOld)
        {

            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (currency.mCode != currencyOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, currency);
                audit.mField = "code";
                audit.mOldValue = currencyOld.mCode.ToString();
                audit.mNewValue = currency.mCode.ToString();
                
                auditCollection.Add(audit);
            }

            if (currency.mName != currencyOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, currency);
                audit.mField = "name";
                audit.mOldValue = currencyOld.mName.ToString();
                audit.mNewValue = currency.mName.ToString();
                
                auditCollection.Add(audit);
            }

            if (currency.mPost != currencyOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, currency);
                audit.mField = "post";
                audit.mOldValue = currencyOld.mPost.ToString();
                audit.mNewValue = currency.mPost.ToString();
                
                auditCollection.Add(audit);
            }

            if (currency.mRemarks != currencyOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, currency);
                audit.mField = "remarks";
                audit.mOldValue = currencyOld.mRemarks.ToString();
                audit.mNewValue = currency.mRemarks.ToString();
                
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        /// <summary>
        /// Shared data comes from the new copy. The Currency table tag and the Edit action are
        /// constant enum casts, so values out of short or byte range fail to compile.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Currency currency)
        {
            audit.mUserId = currency.mUserId;
            audit.mUserFullName = currency.mUserFullName;
            audit.mTableId = (short)Enums.DatabaseTable.Currency;
            audit.mRowId = currency.mId;
            audit.mActionId = (byte)Enums.AuditAction.Edit;
        }


    }
}
