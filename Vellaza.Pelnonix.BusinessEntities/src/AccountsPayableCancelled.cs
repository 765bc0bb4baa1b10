using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsPayableCancelled table.
    /// </summary>
    public class AccountsPayableCancelled : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// EncodedBy
        /// </summary>
        public string mEncodedBy { get; set; }

        /// <summary>
        /// ReferenceId
        /// </summary>
        public int mReferenceId { get; set; }

        /// <summary>
        /// ReverseId
        /// </summary>
        public int mReverseId { get; set; }

    }
}
