/*
 * Data holder for one payee ledger line: payee id, transaction date, terms, due date, a PO/SI
 * number string and a payment type id with its name, with mId overriding BusinessBase.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PayeeInformationLedgerDetail : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public Int32 mPayeeInformationId { get; set; }

        public System.DateTime mTransactionDate { get; set; }

        public Int32 mTerms { get; set; }

        /// <summary>
        /// mDueDate is stored on its own and is not computed here from mTransactionDate and mTerms.
        /// </summary>
        public System.DateTime mDueDate { get; set; }

        public String mPoSiNo { get; set; }

        public Int32 mPaymentTypeId { get; set; }

        public String mPaymentTypeIdName { get; set; }
        #endregion
    }
}
