/*
 * Typed collection of ChartOfAccountSetup items with no members of its own; its two constructors
 * only forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class ChartOfAccountSetupCollection : BusinessCollectionBase<ChartOfAccountSetup>
    {
        #region CTORS

        public ChartOfAccountSetupCollection()
        {
        }

        public ChartOfAccountSetupCollection(IList<ChartOfAccountSetup> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
