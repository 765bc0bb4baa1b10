/*
 * Typed collection of CollectionReceipts entities, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceiptsCollection
        : BusinessCollectionBase<CollectionReceipts>
    {
        public CollectionReceiptsCollection()
            : base()
        {
        }

        public CollectionReceiptsCollection(IList<CollectionReceipts> initialList)
            : base(initialList)
        {
        }
    }
}
