/*
 * Data holder linking a payee information id to a transaction date and payee type name; mId
 * overrides BusinessBase, and an unset date is DateTime.MinValue.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PayeeInformationLedger : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPayeeInformationId { get; set; }

        public System.DateTime mTransactionDate { get; set; }

        public String mPayeeTypeName { get; set; }
        #endregion
    }
}
