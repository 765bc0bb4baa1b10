namespace Vellaza.Solrenex.Procurement.Receiving
{
    partial class Default
    {
        private System.Windows.Forms.DateTimePicker DateFileddateTimePicker;
        private System.Windows.Forms.TextBox SuppliertextBox;
        private System.Windows.Forms.TextBox PurchaseOrderNotextBox;
        private System.Windows.Forms.TextBox InvoiceNotextBox;

        private void InitializeComponent()
        {
            this.DateFileddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DateFileddateTimePicker.Name = "DateFileddateTimePicker";
            this.DateFileddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.SuppliertextBox = new System.Windows.Forms.TextBox();
            this.SuppliertextBox.Name = "SuppliertextBox";
            this.PurchaseOrderNotextBox = new System.Windows.Forms.TextBox();
            this.PurchaseOrderNotextBox.Name = "PurchaseOrderNotextBox";
            this.InvoiceNotextBox = new System.Windows.Forms.TextBox();
            this.InvoiceNotextBox.Name = "InvoiceNotextBox";
            AddField("Date Filed", this.DateFileddateTimePicker, 3);
            AddField("Supplier", this.SuppliertextBox, 4);
            AddField("PO No", this.PurchaseOrderNotextBox, 5);
            AddField("Invoice No", this.InvoiceNotextBox, 6);
            this.SuppliertextBox.ReadOnly = true;
            this.PurchaseOrderNotextBox.ReadOnly = true;
        }
    }
}
