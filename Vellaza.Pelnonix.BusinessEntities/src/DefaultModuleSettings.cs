/*
 * Data holder pairing a module type with default account, payment type and vatable ids, each next
 * to a String name field, plus an integer rate. It overrides mId from BusinessBase and has no
 * logic.
 */
using System;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class DefaultModuleSettings : BusinessBase
    {
        #region MemberVariables

        public override Int32 mId { get; set; }

        public String mModuleType { get; set; }

        public Int32 mPayeeAccountId { get; set; }

        public Int32 mEwtAccountId { get; set; }

        /// <summary>
        /// mEwtRate is an Int32, so it holds whole numbers only.
        /// </summary>
        public Int32 mEwtRate { get; set; }

        public Int32 mVatableId { get; set; }

        public Int32 mPaymentTypeId { get; set; }

        /// <summary>
        /// The *Name fields are set separately from their ids, and nothing here keeps each pair in
        /// sync.
        /// </summary>
        public String mPayeeAccountIdName { get; set; }

        public String mEwtAccountIdName { get; set; }

        public String mVatableIdName { get; set; }

        public String mPaymentTypeIdName { get; set; }
        #endregion
    }
}
