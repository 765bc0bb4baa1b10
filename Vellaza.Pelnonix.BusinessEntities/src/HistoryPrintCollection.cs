/*
 * Typed collection of HistoryPrint items with no members of its own; both constructors only
 * forward to BusinessCollectionBase, which supplies Sort and everything else.
 */
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class HistoryPrintCollection : BusinessCollectionBase<HistoryPrint>
    {
        #region CTORS

        public HistoryPrintCollection()
        {
        }

        public HistoryPrintCollection(IList<HistoryPrint> initialList) 
                    : base(initialList)
        {
        }
        #endregion
    }
}
