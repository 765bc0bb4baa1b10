namespace Vellaza.Solrenex.Procurement.PurchaseRequest
{
    partial class Default
    {
        private System.Windows.Forms.DateTimePicker DateRequireddateTimePicker;
        private System.Windows.Forms.TextBox RequestedBytextBox;
        private System.Windows.Forms.TextBox DepartmenttextBox;
        private System.Windows.Forms.TextBox PurposetextBox;

        private void InitializeComponent()
        {
            this.DateRequireddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DateRequireddateTimePicker.Name = "DateRequireddateTimePicker";
            this.DateRequireddateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.RequestedBytextBox = new System.Windows.Forms.TextBox();
            this.RequestedBytextBox.Name = "RequestedBytextBox";
            this.DepartmenttextBox = new System.Windows.Forms.TextBox();
            this.DepartmenttextBox.Name = "DepartmenttextBox";
            this.PurposetextBox = new System.Windows.Forms.TextBox();
            this.PurposetextBox.Name = "PurposetextBox";
            AddField("Date Required", this.DateRequireddateTimePicker, 3);
            AddField("Requested By", this.RequestedBytextBox, 4);
            AddField("Department", this.DepartmenttextBox, 5);
            AddField("Purpose", this.PurposetextBox, 6);
            this.RequestedBytextBox.ReadOnly = true;
            this.DepartmenttextBox.ReadOnly = true;
        }
    }
}
