/*
 * Maintains machine records through the generic maintenance form: the constructor declares six
 * grid columns and ten edit controls, FillLists loads supplier and location choices into the two
 * combos, and MachineAndPreventiveManager handles list, fetch, save and delete. ShowRecord copies
 * a record's values into the controls and ReadRecord copies them back over the same ten fields, so
 * a field added to one needs a matching line in the other.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance.MachineAndPreventive
{
    /// <summary>
    /// The machine list, with the machine's code, name, acquisition, serial number, model,
    /// specification, supplier, location and status in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.MachineAndPreventive>
    {
        private TextBox CodetextBox;
        private TextBox NametextBox;
        private DateTimePicker AcquisitionDatedateTimePicker;
        private TextBox SerialNotextBox;
        private TextBox EquipmentModeltextBox;
        private TextBox MachineSpecificationtextBox;
        private UltraCombo SupplierultraCombo;
        private UltraCombo LocationultraCombo;
        private TextBox StatustextBox;
        private CheckBox DisablecheckBox;

        public Default() : base("Machine and Preventive", (int)Modules.MachineAndPreventive)
        {
            // Only code, name, serial number, model, status and disable are columns; acquisition
            // date, specification, supplier and location are edited in the panel but not listed.
            SetColumns("mCode", "Code", "mName", "Name", "mSerialNo", "Serial No.", "mEquipmentModel", "Model", "mStatus", "Status", "mDisable", "Disable");
            CodetextBox = AddField("Code", new TextBox { Name = "CodetextBox" });
            NametextBox = AddField("Name", new TextBox { Name = "NametextBox" });
            AcquisitionDatedateTimePicker = AddField("Acquisition Date", new DateTimePicker { Name = "AcquisitionDatedateTimePicker", Format = DateTimePickerFormat.Short });
            SerialNotextBox = AddField("Serial No.", new TextBox { Name = "SerialNotextBox" });
            EquipmentModeltextBox = AddField("Model", new TextBox { Name = "EquipmentModeltextBox" });
            // Multiline with a fixed height of 60 so a longer specification can wrap over several
            // lines.
            MachineSpecificationtextBox = AddField("Specification", new TextBox { Name = "MachineSpecificationtextBox", Multiline = true, Height = 60 });
            SupplierultraCombo = AddField("Supplier", new UltraCombo { Name = "SupplierultraCombo" });
            LocationultraCombo = AddField("Location", new UltraCombo { Name = "LocationultraCombo" });
            StatustextBox = AddField("Status", new TextBox { Name = "StatustextBox" });
            DisablecheckBox = AddField("", new CheckBox { Name = "DisablecheckBox", Text = "Disable" });
        }

        protected override int RecordId { get; set; }

        /// <summary>
        /// The supplier combo gets the supplier list and the location combo the product-location
        /// list, each loaded through UltraComboUtil.
        /// </summary>
        protected override void FillLists()
        {
            UltraComboUtil.Supplier(SupplierultraCombo);
            UltraComboUtil.ProductLocation(LocationultraCombo);
        }

        protected override void ClearRecord()
        {
            // The acquisition date is reset to today after base.ClearRecord, so a cleared form
            // starts with today's date.
            base.ClearRecord();
            AcquisitionDatedateTimePicker.Value = DateTime.Today;
        }

        protected override IList GetList() { return MachineAndPreventiveManager.GetList(new MachineAndPreventiveCriteria()); }
        protected override BusinessEntities.MachineAndPreventive GetItem(int id) { return MachineAndPreventiveManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.MachineAndPreventive record) { return MachineAndPreventiveManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.MachineAndPreventive record) { return MachineAndPreventiveManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.MachineAndPreventive record)
        {
            CodetextBox.Text = record.mCode;
            NametextBox.Text = record.mName;
            // Dates not above DateTimePicker.MinimumDateTime, such as an unset DateTime.MinValue,
            // are skipped because the picker would throw on them; the picker then keeps its
            // previous value.
            if (record.mAcquisitionDate > DateTimePicker.MinimumDateTime) AcquisitionDatedateTimePicker.Value = record.mAcquisitionDate;
            SerialNotextBox.Text = record.mSerialNo;
            EquipmentModeltextBox.Text = record.mEquipmentModel;
            MachineSpecificationtextBox.Text = record.mMachineSpecification;
            // Supplier and location combos are set from the stored ids.
            SupplierultraCombo.Value = record.mSupplierId;
            LocationultraCombo.Value = record.mLocationId;
            StatustextBox.Text = record.mStatus;
            DisablecheckBox.Checked = record.mDisable;
        }

        protected override void ReadRecord(BusinessEntities.MachineAndPreventive record)
        {
            record.mCode = CodetextBox.Text;
            record.mName = NametextBox.Text;
            // .Date stores the picked day with the time at midnight.
            record.mAcquisitionDate = AcquisitionDatedateTimePicker.Value.Date;
            record.mSerialNo = SerialNotextBox.Text;
            record.mEquipmentModel = EquipmentModeltextBox.Text;
            record.mMachineSpecification = MachineSpecificationtextBox.Text;
            // Combo selections are turned back into ids through ControlUtil, while the text fields
            // are copied exactly as typed, with no trimming here.
            record.mSupplierId = ControlUtil.UltraComboReturnValue(SupplierultraCombo);
            record.mLocationId = ControlUtil.UltraComboReturnValue(LocationultraCombo);
            record.mStatus = StatustextBox.Text;
            record.mDisable = DisablecheckBox.Checked;
        }
    }
}
