/*
 * Data holder recording who encoded an entry, plus the reference and reverse ids it links, with
 * mId overriding BusinessBase.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class PaymentVoucherCancelled : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mEncodedBy { get; set; }

        public Int32 mReferenceId { get; set; }

        public Int32 mReverseId { get; set; }
        #endregion
    }
}
