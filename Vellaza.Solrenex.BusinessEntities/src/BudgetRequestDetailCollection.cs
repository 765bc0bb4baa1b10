/*
 * Typed collection of BudgetRequestDetail lines, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequestDetailCollection
          : BusinessCollectionBase<BudgetRequestDetail>
    {
        public BudgetRequestDetailCollection()
            : base()
        {
        }

        public BudgetRequestDetailCollection(IList<BudgetRequestDetail> initialList)
            : base(initialList)
        {
        }
    }
}
