/*
 * Typed collection of ChartOfAccountFS items that adds no members; the empty and the list-taking
 * constructor both forward to BusinessCollectionBase, which provides Sort.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ChartOfAccountFSCollection : BusinessCollectionBase<ChartOfAccountFS>
    {
        #region CTORS

        public ChartOfAccountFSCollection()
        {
        }

        public ChartOfAccountFSCollection(IList<ChartOfAccountFS> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
