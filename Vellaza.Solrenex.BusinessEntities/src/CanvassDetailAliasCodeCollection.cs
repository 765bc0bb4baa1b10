/*
 * Typed collection of CanvassDetailAliasCode entities, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailAliasCodeCollection
          : BusinessCollectionBase<CanvassDetailAliasCode>
    {
        public CanvassDetailAliasCodeCollection()
            : base()
        {
        }

        public CanvassDetailAliasCodeCollection(IList<CanvassDetailAliasCode> initialList)
            : base(initialList)
        {
        }
    }
}
