/*
 * Typed collection of BudgetRequest entities, inheriting Sort and validation-collection behavior
 * from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BudgetRequestCollection
          : BusinessCollectionBase<BudgetRequest>
    {
        public BudgetRequestCollection()
            : base()
        {
        }

        public BudgetRequestCollection(IList<BudgetRequest> initialList)
            : base(initialList)
        {
        }
    }
}
