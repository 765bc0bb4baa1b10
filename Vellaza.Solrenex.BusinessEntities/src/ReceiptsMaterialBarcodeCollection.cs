/*
 * Typed BusinessCollectionBase of ReceiptsMaterialBarcode; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReceiptsMaterialBarcodeCollection : BusinessCollectionBase<ReceiptsMaterialBarcode>
    {
        public ReceiptsMaterialBarcodeCollection() { }

        public ReceiptsMaterialBarcodeCollection(IList<ReceiptsMaterialBarcode> initialList)
            : base(initialList) { }
    }
}
