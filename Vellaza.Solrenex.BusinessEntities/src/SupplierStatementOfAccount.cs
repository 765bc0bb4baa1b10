/*
 * Declares a supplier statement header with an mNumber, its detail rows (which carry mSoaId) and
 * attached files. The detail rows and the attached files each have one collection for current rows
 * and one for deleted rows. Each entity has a collection type, built empty or from a given list,
 * and a criteria type that inherits its properties.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierStatementOfAccount : BusinessBase
    {
        public override int mId { get; set; }
        public string mNumber { get; set; }
        public SupplierStatementOfAccountDetailCollection mSupplierStatementOfAccountDetailCollection { get; set; }
        public SupplierStatementOfAccountDetailCollection mDeletedSupplierStatementOfAccountDetailCollection { get; set; }
        /// <summary>
        /// The attachment pair mirrors the detail pair above. All four collections are null until
        /// assigned, because nothing here creates them.
        /// </summary>
        public AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }

    public class SupplierStatementOfAccountCollection : BusinessCollectionBase<SupplierStatementOfAccount>
    {
        public SupplierStatementOfAccountCollection()
        {
        }

        public SupplierStatementOfAccountCollection(IList<SupplierStatementOfAccount> initialList)
            : base(initialList)
        {
        }
    }

    public class SupplierStatementOfAccountCriteria : SupplierStatementOfAccount
    {
    }

    public class SupplierStatementOfAccountDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSoaId { get; set; }
    }

    public class SupplierStatementOfAccountDetailCollection : BusinessCollectionBase<SupplierStatementOfAccountDetail>
    {
        public SupplierStatementOfAccountDetailCollection()
        {
        }

        public SupplierStatementOfAccountDetailCollection(IList<SupplierStatementOfAccountDetail> initialList)
            : base(initialList)
        {
        }
    }

    public class SupplierStatementOfAccountDetailCriteria : SupplierStatementOfAccountDetail
    {
    }
}
