/*
 * Compares an edited payment voucher payroll record with its prior copy and returns an update
 * audit record for each changed field among payroll setup id, start date, end date, group payroll
 * id and its name, checked in that order. LoadCommonData supplies each record's user, table, row
 * and action, and Audit adds the field name and the old and new values as text.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
    using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

    public class PaymentVoucherPayrollAudit
    {
        /// <summary>
        /// Both copies must be non-null. The result is empty when all five fields match, and
        /// otherwise holds up to five records.
        /// </summary>
        public static AuditCollection Audit(PaymentVoucherPayroll paymentvoucherpayroll, PaymentVoucherPayroll paymentvoucherpayrollOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();
             
            if (paymentvoucherpayroll.mPayrollSetupId != paymentvoucherpayrollOld.mPayrollSetupId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpayroll);
                    audit.mField="payroll_setup_id";
                audit.mOldValue = paymentvoucherpayrollOld.mPayrollSetupId.ToString() ;
                audit.mNewValue = paymentvoucherpayroll.mPayrollSetupId.ToString();
                audits.Add(audit);
            }
            // Start and end dates are audited separately, so moving a whole period yields two
            // records, start_date then end_date, each holding the dates as their ToString text.
            if (paymentvoucherpayroll.mStartDate != paymentvoucherpayrollOld.mStartDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpayroll);
                    audit.mField="start_date";
                audit.mOldValue = paymentvoucherpayrollOld.mStartDate.ToString() ;
                audit.mNewValue = paymentvoucherpayroll.mStartDate.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpayroll.mEndDate != paymentvoucherpayrollOld.mEndDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpayroll);
                    audit.mField="end_date";
                audit.mOldValue = paymentvoucherpayrollOld.mEndDate.ToString() ;
                audit.mNewValue = paymentvoucherpayroll.mEndDate.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpayroll.mGroupPayrollId != paymentvoucherpayrollOld.mGroupPayrollId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpayroll);
                    audit.mField="group_payroll_id";
                audit.mOldValue = paymentvoucherpayrollOld.mGroupPayrollId.ToString() ;
                audit.mNewValue = paymentvoucherpayroll.mGroupPayrollId.ToString();
                audits.Add(audit);
            }
            // The group name is checked independently of the group id. Switching to a group with a
            // different name gives two records, and a change to the name alone gives one.
            if (paymentvoucherpayroll.mGroupPayrollIdName != paymentvoucherpayrollOld.mGroupPayrollIdName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpayroll);
                    audit.mField="group_payroll_id_name";
                audit.mOldValue = paymentvoucherpayrollOld.mGroupPayrollIdName.ToString() ;
                audit.mNewValue = paymentvoucherpayroll.mGroupPayrollIdName.ToString();
                audits.Add(audit);
            }


            return audits;
        }

        /// <summary>
        /// Every record from here carries the new copy's user name and row id, the payroll table id
        /// from Tables, and the Update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PaymentVoucherPayroll paymentvoucherpayroll)
        {
            audit.mUserFullName = paymentvoucherpayroll.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherPayroll;
            audit.mRowId = paymentvoucherpayroll.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }

}
