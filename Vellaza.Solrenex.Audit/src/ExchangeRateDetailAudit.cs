/*
 * Compares two versions of an exchange rate detail and returns audit entries for whichever of its
 * parent rate id, date, from value and to value differ. Each entry is a new Audit filled by
 * LoadCommonData with the user, table, row and update action. It is then given the column name and
 * the old and new values as strings.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class ExchangeRateDetailAudit
    {
        /// <summary>
        /// Because the parent id is compared too, moving a detail to another exchange rate is
        /// logged as an exchange_rate_id change. Both arguments must be non-null, and an unchanged
        /// detail gives an empty collection.
        /// </summary>
        public static AuditCollection Audit(ExchangeRateDetail exchangeratedetail, ExchangeRateDetail exchangeratedetailOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (exchangeratedetail.mExchangeRateId != exchangeratedetailOld.mExchangeRateId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangeratedetail);
                audit.mField = "exchange_rate_id";
                audit.mOldValue = exchangeratedetailOld.mExchangeRateId.ToString();
                audit.mNewValue = exchangeratedetail.mExchangeRateId.ToString();
                auditcollection.Add(audit);
            }

            if (exchangeratedetail.mDate != exchangeratedetailOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangeratedetail);
                audit.mField = "date";
                audit.mOldValue = exchangeratedetailOld.mDate.ToString();
                audit.mNewValue = exchangeratedetail.mDate.ToString();
                auditcollection.Add(audit);
            }

            if (exchangeratedetail.mFromValue != exchangeratedetailOld.mFromValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangeratedetail);
                audit.mField = "from_value";
                audit.mOldValue = exchangeratedetailOld.mFromValue.ToString();
                audit.mNewValue = exchangeratedetail.mFromValue.ToString();
                auditcollection.Add(audit);
            }

            if (exchangeratedetail.mToValue != exchangeratedetailOld.mToValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, exchangeratedetail);
                audit.mField = "to_value";
                audit.mOldValue = exchangeratedetailOld.mToValue.ToString();
                audit.mNewValue = exchangeratedetail.mToValue.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// The table id here belongs to the detail table, so these entries stay apart from those
        /// written for the parent exchange rate.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ExchangeRateDetail exchangeratedetail)
        {
            audit.mUserId = exchangeratedetail.mUserId;
            audit.mUserFullName = exchangeratedetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ExchangeRateDetail;
            audit.mRowId = exchangeratedetail.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
