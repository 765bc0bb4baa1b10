namespace Vellaza.Solrenex.Procurement.PurchaseOrder
{
    partial class Default
    {
        private System.Windows.Forms.DateTimePicker DeliveryDatedateTimePicker;
        private System.Windows.Forms.TextBox SuppliertextBox;
        private System.Windows.Forms.TextBox PaymentTermstextBox;
        private System.Windows.Forms.TextBox PurposetextBox;

        private void InitializeComponent()
        {
            this.DeliveryDatedateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DeliveryDatedateTimePicker.Name = "DeliveryDatedateTimePicker";
            this.DeliveryDatedateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.SuppliertextBox = new System.Windows.Forms.TextBox();
            this.SuppliertextBox.Name = "SuppliertextBox";
            this.PaymentTermstextBox = new System.Windows.Forms.TextBox();
            this.PaymentTermstextBox.Name = "PaymentTermstextBox";
            this.PurposetextBox = new System.Windows.Forms.TextBox();
            this.PurposetextBox.Name = "PurposetextBox";
            AddField("Delivery Date", this.DeliveryDatedateTimePicker, 3);
            AddField("Supplier", this.SuppliertextBox, 4);
            AddField("Payment Terms", this.PaymentTermstextBox, 5);
            AddField("Purpose", this.PurposetextBox, 6);
            this.SuppliertextBox.ReadOnly = true;
            this.PaymentTermstextBox.ReadOnly = true;
        }
    }
}
