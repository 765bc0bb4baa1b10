/*
 * Typed collection of CanvassDetailSupplier rows, inheriting Sort and validation-collection
 * behavior from BusinessCollectionBase.
 */
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class CanvassDetailSupplierCollection
        : BusinessCollectionBase<CanvassDetailSupplier>
    {
        public CanvassDetailSupplierCollection()
            : base()
        {
        }

        public CanvassDetailSupplierCollection(IList<CanvassDetailSupplier> initialList)
            : base(initialList)
        {
        }
    }
}
