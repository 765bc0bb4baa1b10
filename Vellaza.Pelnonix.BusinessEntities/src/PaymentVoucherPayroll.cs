/*
 * Data holder pairing a payroll setup id with a group payroll id and its name text, with mId
 * overriding BusinessBase and no logic.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherPayroll : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPayrollSetupId { get; set; }

        public Int32 mGroupPayrollId { get; set; }

        public String mGroupPayrollIdName { get; set; }
        #endregion
    }
}
