/*
 * Turns an edit of an exchange rate into field-level audit entries. Audit compares the new and old
 * copies across ten fields: date, both currency ids, amount, the from and to values, converted
 * value, daily flag, post flag and remarks. For each difference it builds a fresh Audit and stamps
 * it through LoadCommonData. It then records the column name and both values as text. Fields that
 * match add nothing, so the collection holds one entry per changed field.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class ExchangeRateAudit
    {
        /// <summary>
        /// Entries follow the order of the checks, not the order of the edits. Example: if
        /// mCurrencyToId and mConvertedValue both differ, two entries result, currency_to_id first
        /// and converted_value second. Both arguments must be non-null, and an unchanged rate gives
        /// an empty collection.
        /// </summary>
        public static AuditCollection Audit(ExchangeRate exchangerate, ExchangeRate exchangerateOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            // This is only a placeholder; each branch overwrites it with a new record before
            // filling it.
            Audit audit = new Audit();

            if (exchangerate.mDate != exchangerateOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "date";
                audit.mOldValue = exchangerateOld.mDate.ToString();
                audit.mNewValue = exchangerate.mDate.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mCurrencyFromId != exchangerateOld.mCurrencyFromId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "currency_from_id";
                audit.mOldValue = exchangerateOld.mCurrencyFromId.ToString();
                audit.mNewValue = exchangerate.mCurrencyFromId.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mCurrencyToId != exchangerateOld.mCurrencyToId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "currency_to_id";
                audit.mOldValue = exchangerateOld.mCurrencyToId.ToString();
                audit.mNewValue = exchangerate.mCurrencyToId.ToString();
                auditcollection.Add(audit);
            }

            // Amount, the two values and the converted value are each checked on their own, so a
            // change to any one is logged even when the others stay the same.
            if (exchangerate.mAmount != exchangerateOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "amount";
                audit.mOldValue = exchangerateOld.mAmount.ToString();
                audit.mNewValue = exchangerate.mAmount.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mValueFrom != exchangerateOld.mValueFrom)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "value_from";
                audit.mOldValue = exchangerateOld.mValueFrom.ToString();
                audit.mNewValue = exchangerate.mValueFrom.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mValueTo != exchangerateOld.mValueTo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "value_to";
                audit.mOldValue = exchangerateOld.mValueTo.ToString();
                audit.mNewValue = exchangerate.mValueTo.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mConvertedValue != exchangerateOld.mConvertedValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "converted_value";
                audit.mOldValue = exchangerateOld.mConvertedValue.ToString();
                audit.mNewValue = exchangerate.mConvertedValue.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mIsDaily != exchangerateOld.mIsDaily)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "is_daily";
                audit.mOldValue = exchangerateOld.mIsDaily.ToString();
                audit.mNewValue = exchangerate.mIsDaily.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mPost != exchangerateOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "post";
                audit.mOldValue = exchangerateOld.mPost.ToString();
                audit.mNewValue = exchangerate.mPost.ToString();
                auditcollection.Add(audit);
            }

            if (exchangerate.mRemarks != exchangerateOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangerate);
                audit.mField = "remarks";
                audit.mOldValue = exchangerateOld.mRemarks.ToString();
                audit.mNewValue = exchangerate.mRemarks.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// Gives every entry the same user, table and row data, taken from the new exchange rate.
        /// The action is fixed to update no matter which field changed.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ExchangeRate exchangerate)
        {
            audit.mUserId = exchangerate.mUserId;
            audit.mUserFullName = exchangerate.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ExchangeRate;
            audit.mRowId = exchangerate.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
