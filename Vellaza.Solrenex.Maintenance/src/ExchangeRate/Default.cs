/*
 * Maintains exchange rates through the generic maintenance form: the constructor declares eight
 * grid columns and nine edit controls, FillLists loads the currency choices, and the data calls go
 * to ExchangeRateManager. ShowRecord formats the record's values into the controls and ReadRecord
 * reads them back through ControlUtil, so a field added to one needs a matching line in the other.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Utilities;

namespace Vellaza.Solrenex.Maintenance.ExchangeRate
{
    /// <summary>
    /// The exchange-rate list, with the rate's date, currencies, values, converted value and
    /// daily and post flags in the panel.
    /// </summary>
    public class Default : MaintenanceForm<BusinessEntities.ExchangeRate>
    {
        private DateTimePicker DatedateTimePicker;
        private UltraCombo CurrencyFromultraCombo;
        private UltraCombo CurrencyToultraCombo;
        private TextBox AmounttextBox;
        private TextBox ValueFromtextBox;
        private TextBox ValueTotextBox;
        private TextBox ConvertedValuetextBox;
        private CheckBox DailycheckBox;
        private CheckBox PostcheckBox;

        public Default() : base("Exchange Rate", (int)Modules.ExchangeRate)
        {
            // The From and To columns are bound to the currency id properties, and Amount has an
            // edit box but no column.
            SetColumns("mDate", "Date", "mCurrencyFromId", "From", "mCurrencyToId", "To", "mValueFrom", "Value From", "mValueTo", "Value To", "mConvertedValue", "Converted Value", "mIsDaily", "Daily", "mPost", "Post");
            DatedateTimePicker = AddField("Date", new DateTimePicker { Name = "DatedateTimePicker", Format = DateTimePickerFormat.Short });
            CurrencyFromultraCombo = AddField("Currency From", new UltraCombo { Name = "CurrencyFromultraCombo" });
            CurrencyToultraCombo = AddField("Currency To", new UltraCombo { Name = "CurrencyToultraCombo" });
            AmounttextBox = AddField("Amount", new TextBox { Name = "AmounttextBox" });
            ValueFromtextBox = AddField("Value From", new TextBox { Name = "ValueFromtextBox" });
            ValueTotextBox = AddField("Value To", new TextBox { Name = "ValueTotextBox" });
            ConvertedValuetextBox = AddField("Converted Value", new TextBox { Name = "ConvertedValuetextBox" });
            DailycheckBox = AddField("", new CheckBox { Name = "DailycheckBox", Text = "Daily" });
            PostcheckBox = AddField("", new CheckBox { Name = "PostcheckBox", Text = "Post" });
        }

        protected override int RecordId { get; set; }

        /// <summary>
        /// Both combos are filled from the same currency list, so any currency can be picked on
        /// either side.
        /// </summary>
        protected override void FillLists()
        {
            UltraComboUtil.Currency(CurrencyFromultraCombo);
            UltraComboUtil.Currency(CurrencyToultraCombo);
        }

        protected override void ClearRecord()
        {
            // The date is set after base.ClearRecord, so a cleared form shows today's date
            // whatever the base clearing leaves in the picker.
            base.ClearRecord();
            DatedateTimePicker.Value = DateTime.Today;
        }

        protected override IList GetList() { return ExchangeRateManager.GetList(new ExchangeRateCriteria()); }
        protected override BusinessEntities.ExchangeRate GetItem(int id) { return ExchangeRateManager.GetItem(id); }
        protected override int SaveItem(BusinessEntities.ExchangeRate record) { return ExchangeRateManager.Save(record); }
        protected override int DeleteItem(BusinessEntities.ExchangeRate record) { return ExchangeRateManager.Delete(record); }

        protected override void ShowRecord(BusinessEntities.ExchangeRate record)
        {
            // A DateTimePicker rejects values below its MinimumDateTime, so a record with an unset
            // date such as DateTime.MinValue leaves the picker's current value in place instead of
            // throwing.
            if (record.mDate > DateTimePicker.MinimumDateTime) DatedateTimePicker.Value = record.mDate;
            CurrencyFromultraCombo.Value = record.mCurrencyFromId;
            CurrencyToultraCombo.Value = record.mCurrencyToId;
            // N2 gives two decimals with the current culture's group separator; for example 1234.5
            // shows as 1,234.50 under comma grouping.
            AmounttextBox.Text = record.mAmount.ToString("N2");
            ValueFromtextBox.Text = record.mValueFrom.ToString("N2");
            ValueTotextBox.Text = record.mValueTo.ToString("N2");
            ConvertedValuetextBox.Text = record.mConvertedValue.ToString("N2");
            DailycheckBox.Checked = record.mIsDaily;
            PostcheckBox.Checked = record.mPost;
        }

        protected override void ReadRecord(BusinessEntities.ExchangeRate record)
        {
            // .Date drops the time part, so a value picked at any hour is stored as midnight of
            // that day.
            record.mDate = DatedateTimePicker.Value.Date;
            // Currency ids come back through ControlUtil, and the four decimal boxes are read
            // through its TextBoxDecimal, mirroring the N2 text that ShowRecord wrote.
            record.mCurrencyFromId = ControlUtil.UltraComboReturnValue(CurrencyFromultraCombo);
            record.mCurrencyToId = ControlUtil.UltraComboReturnValue(CurrencyToultraCombo);
            record.mAmount = ControlUtil.TextBoxDecimal(AmounttextBox);
            record.mValueFrom = ControlUtil.TextBoxDecimal(ValueFromtextBox);
            record.mValueTo = ControlUtil.TextBoxDecimal(ValueTotextBox);
            record.mConvertedValue = ControlUtil.TextBoxDecimal(ConvertedValuetextBox);
            record.mIsDaily = DailycheckBox.Checked;
            record.mPost = PostcheckBox.Checked;
        }
    }
}
