/*
 * Event data that carries one selected ReceiptsMaterialBarcode, fixed at construction and
 * read-only to handlers.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Controls
{
    public class BarcodedProductSelectedEventArgs : EventArgs
    {
        public ReceiptsMaterialBarcode SelectedBarcodedProduct { get; private set; }

        public BarcodedProductSelectedEventArgs(ReceiptsMaterialBarcode barcoded)
        {
            // Stored as given with no null check, so handlers may receive null.
            SelectedBarcodedProduct = barcoded;
        }
    }
}
