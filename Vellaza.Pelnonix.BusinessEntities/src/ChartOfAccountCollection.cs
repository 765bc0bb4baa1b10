/*
 * Typed collection of ChartOfAccount items with no members of its own; both constructors forward
 * to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ChartOfAccountCollection : BusinessCollectionBase<ChartOfAccount>
    {
        #region CTORS

        public ChartOfAccountCollection()
        {
        }

        public ChartOfAccountCollection(IList<ChartOfAccount> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
