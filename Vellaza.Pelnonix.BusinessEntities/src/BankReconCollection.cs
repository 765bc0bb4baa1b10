/*
 * Typed collection of BankRecon items with no members of its own; both constructors forward to
 * BusinessCollectionBase, so Sort and everything else come from there.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BankReconCollection : BusinessCollectionBase<BankRecon>
    {
        #region CTORS

        public BankReconCollection()
        {
        }

        public BankReconCollection(IList<BankRecon> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
