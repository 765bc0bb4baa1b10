using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Pelnonix.CashReceiptVoucher
{
    /// <summary>
    /// Summary description for rpt_CashReceiptVoucherSummaryLong.
    /// </summary>
    public class rpt_CashReceiptVoucherSummaryLong : ReportClass
    {
        /// <summary>
        /// Takes no arguments; the layout comes from the embedded resource named by
        /// FullResourceName.
        /// </summary>
        public rpt_CashReceiptVoucherSummaryLong()
        {
        }

        /// <summary>
        /// Fixed to the report file name. The empty setter discards any assignment, so the name
        /// cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get { return "rpt_CashReceiptVoucherSummaryLong.rpt"; }
            set { }
        }

        /// <summary>
        /// Always true. As with the other overridden properties, assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Must equal the manifest name of the embedded .rpt, which is the namespace plus the
            // file name. If the namespace, folder or file is renamed without updating this string,
            // the report cannot be loaded.
            get { return "Vellaza.Pelnonix.CashReceiptVoucher.rpt_CashReceiptVoucherSummaryLong.rpt"; }
            set { }
        }

        /// <summary>
        /// Gets the Section1 section.
        /// </summary>
        /// <value>The Section1 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Sections are fetched by position, not by name. Adding, removing or reordering
            // sections in the .rpt layout shifts these indexes, so each property would return a
            // different section or throw.
            get { return ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// Gets the Section2 section.
        /// </summary>
        /// <value>The Section2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        /// <value>The Section3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        /// <value>The Section4 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        /// <value>The Section5 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the "param_CompanyAddress" parameter field.
        /// </summary>
        /// <value>The param_CompanyAddress parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyAddress
        {
            // Parameter fields are also fetched by position. Here the address is at index 0 and
            // the name at index 1, the reverse of the voucher printout reports. Code that sets
            // values by index therefore cannot be shared between the two kinds.
            get { return DataDefinition.ParameterFields[0]; }
        }

        /// <summary>
        /// Gets the "param_CompanyName" parameter field.
        /// </summary>
        /// <value>The param_CompanyName parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyName
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        /// <summary>
        /// Gets the "param_CompanyTinNo" parameter field.
        /// </summary>
        /// <value>The param_CompanyTinNo parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyTinNo
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        /// <summary>
        /// Gets the "param_SoftwareName" parameter field.
        /// </summary>
        /// <value>The param_SoftwareName parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_SoftwareName
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        /// <summary>
        /// Gets the "param_StartDate" parameter field.
        /// </summary>
        /// <value>The param_StartDate parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_StartDate
        {
            // StartDate and EndDate take indexes 4 and 5. This report has six parameters, so there
            // is no index 6.
            get { return DataDefinition.ParameterFields[4]; }
        }
        /// <summary>
        /// Gets the "param_EndDate" parameter field.
        /// </summary>
        /// <value>The param_EndDate parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_EndDate
        {
            get { return DataDefinition.ParameterFields[5]; }
        }
    }
}
