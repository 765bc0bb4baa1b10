/*
 * Typed collection of CanvassDetail lines, inheriting Sort and validation-collection behavior from
 * BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailCollection
          : BusinessCollectionBase<CanvassDetail>
    {
        public CanvassDetailCollection()
            : base()
        {
        }

        public CanvassDetailCollection(IList<CanvassDetail> initialList)
            : base(initialList)
        {
        }
    }
}
