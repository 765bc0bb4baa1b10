/*
 * Typed collection of IncomeStatementGrouping items that adds no members; its empty and
 * list-taking constructors forward to BusinessCollectionBase, which supplies Sort and the rest.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class IncomeStatementGroupingCollection : BusinessCollectionBase<IncomeStatementGrouping>
    {
        #region CTORS

        public IncomeStatementGroupingCollection()
        {
        }

        public IncomeStatementGroupingCollection(IList<IncomeStatementGrouping> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
