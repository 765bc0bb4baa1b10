using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Pelnonix.CashReceiptVoucher
{
    /// <summary>
    /// Summary description for rpt_CashReceiptVoucherPrintByIdLong.
    /// </summary>
    public class rpt_CashReceiptVoucherPrintByIdLong : ReportClass
    {
        /// <summary>
        /// Takes no arguments; the layout comes from the embedded resource named by
        /// FullResourceName.
        /// </summary>
        public rpt_CashReceiptVoucherPrintByIdLong()
        {
        }

        /// <summary>
        /// Fixed to the report file name. The empty setter ignores any assignment.
        /// </summary>
        public override string ResourceName
        {
            get { return "rpt_CashReceiptVoucherPrintByIdLong.rpt"; }
            set { }
        }

        /// <summary>
        /// Always true, and assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            // Must match the manifest name of the embedded .rpt, which is the namespace plus the
            // file name. The report fails to load if the file, folder or namespace is renamed and
            // this string is not.
            get { return "Vellaza.Pelnonix.CashReceiptVoucher.rpt_CashReceiptVoucherPrintByIdLong.rpt"; }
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
            // Sections are read by position, in layout order. This layout has nine sections,
            // indexes 0 to 8. Changing the section list in the .rpt shifts every index after the
            // change.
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
        /// Gets the DetailSection2 section.
        /// </summary>
        /// <value>The DetailSection2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2
        {
            // The extra detail, report footer and page footer sections take positions between the
            // numbered ones. That is why Section4 is at index 4 and Section5 at index 8.
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        /// <value>The Section4 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the ReportFooterSection2 section.
        /// </summary>
        /// <value>The ReportFooterSection2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get { return ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// Gets the ReportFooterSection3 section.
        /// </summary>
        /// <value>The ReportFooterSection3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3
        {
            get { return ReportDefinition.Sections[6]; }
        }

        /// <summary>
        /// Gets the PageFooterSection2 section.
        /// </summary>
        /// <value>The PageFooterSection2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection2
        {
            get { return ReportDefinition.Sections[7]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        /// <value>The Section5 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[8]; }
        }

        /// <summary>
        /// Gets the "param_CompanyName" parameter field.
        /// </summary>
        /// <value>The param_CompanyName parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyName
        {
            // Parameter fields are read by position. Here the name is at index 0 and the address
            // at index 1, the reverse of the summary reports. Setting values by index with
            // summary-report code would swap name and address.
            get { return DataDefinition.ParameterFields[0]; }
        }

        /// <summary>
        /// Gets the "param_CompanyAddress" parameter field.
        /// </summary>
        /// <value>The param_CompanyAddress parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyAddress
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
        /// Gets the "param_Cancelled" parameter field.
        /// </summary>
        /// <value>The param_Cancelled parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_Cancelled
        {
            // Cancelled and PrintNo are at indexes 4 and 5. This layout has six parameters and,
            // unlike the standard printout, no Sign parameter, so index 6 does not exist.
            get { return DataDefinition.ParameterFields[4]; }
        }

        /// <summary>
        /// Gets the "param_PrintNo" parameter field.
        /// </summary>
        /// <value>The param_PrintNo parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_PrintNo
        {
            get { return DataDefinition.ParameterFields[5]; }
        }
    }
}
