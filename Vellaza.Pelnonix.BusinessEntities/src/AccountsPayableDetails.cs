using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsPayableDetails table.
    /// </summary>
    public class AccountsPayableDetails : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// AccountsPayableId
        /// </summary>
        public int mAccountsPayableId { get; set; }

        /// <summary>
        /// IsPayable
        /// </summary>
        public bool mIsPayable { get; set; }
    }
}
