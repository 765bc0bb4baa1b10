/*
 * Typed collection of BankReconDetails items that adds no members; the empty and the list-taking
 * constructor both hand off to BusinessCollectionBase, which supplies Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BankReconDetailsCollection : BusinessCollectionBase<BankReconDetails>
    {
        #region CTORS

        public BankReconDetailsCollection()
        {
        }

        public BankReconDetailsCollection(IList<BankReconDetails> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
