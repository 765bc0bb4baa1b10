/*
 * Typed collection of CollectionReceiptsDetail lines, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceiptsDetailCollection
        : BusinessCollectionBase<CollectionReceiptsDetail>
    {
        public CollectionReceiptsDetailCollection()
            : base()
        {
        }

        public CollectionReceiptsDetailCollection(IList<CollectionReceiptsDetail> initialList)
            : base(initialList)
        {
        }
    }
}
