/*
 * Typed collection of Canvass entities, inheriting Sort and validation-collection behavior from
 * BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassCollection
          : BusinessCollectionBase<Canvass>
    {
        public CanvassCollection()
            : base()
        {
        }

        public CanvassCollection(IList<Canvass> initialList)
            : base(initialList)
        {
        }
    }
}
