using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsReceivableDetails table.
    /// </summary>
    public class AccountsReceivableDetails : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// AccountsReceivableId
        /// </summary>
        public int mAccountsReceivableId { get; set; }

        /// <summary>
        /// IsReceivable
        /// </summary>
        public bool mIsReceivable { get; set; }

    }
}
