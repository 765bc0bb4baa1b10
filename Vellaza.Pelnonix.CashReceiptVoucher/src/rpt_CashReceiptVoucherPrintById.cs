using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Vellaza.Pelnonix.CashReceiptVoucher
{
    /// <summary>
    /// Summary description for rpt_CashReceiptVoucherPrintById.
    /// </summary>
    public class rpt_CashReceiptVoucherPrintById : ReportClass
    {
        /// <summary>
        /// Takes no arguments; the layout comes from the embedded resource named by
        /// FullResourceName.
        /// </summary>
        public rpt_CashReceiptVoucherPrintById()
        {
        }

        /// <summary>
        /// Fixed to the report file name. The empty setter ignores any assignment.
        /// </summary>
        public override string ResourceName
        {
            get { return "rpt_CashReceiptVoucherPrintById.rpt"; }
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
            // file name. The report cannot be loaded if the file, folder or namespace is renamed
            // without changing this string.
            get { return "Vellaza.Pelnonix.CashReceiptVoucher.rpt_CashReceiptVoucherPrintById.rpt"; }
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
            // Sections are read by position in layout order. This layout has ten sections, indexes
            // 0 to 9. Adding, removing or moving a section in the .rpt changes what each index
            // returns.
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
        /// Gets the PageHeaderSection3 section.
        /// </summary>
        /// <value>The PageHeaderSection3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            // The property names do not follow index order. PageHeaderSection3 is at index 2,
            // before PageHeaderSection2 at index 3. Go by the index, not the number in the name.
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection2 section.
        /// </summary>
        /// <value>The PageHeaderSection2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        /// <value>The Section3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        /// <value>The Section4 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section4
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
            // ReportFooterSection3, PageFooterSection2 and PageFooterSection3 take indexes 6 to 8.
            // That places Section5 at index 9.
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
        /// Gets the PageFooterSection3 section.
        /// </summary>
        /// <value>The PageFooterSection3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection3
        {
            get { return ReportDefinition.Sections[8]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        /// <value>The Section5 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[9]; }
        }

        /// <summary>
        /// Gets the "param_CompanyName" parameter field.
        /// </summary>
        /// <value>The param_CompanyName parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_CompanyName
        {
            // Parameter fields are read by position. The name is at index 0 and the address at
            // index 1, the reverse of the summary reports. Index-based code from those reports
            // would swap the two values here.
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
            // Cancelled and PrintNo take indexes 4 and 5, the same positions as in the long
            // printout.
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

        /// <summary>
        /// Gets the "param_Sign" parameter field.
        /// </summary>
        /// <value>The param_Sign parameter field.</value>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_param_Sign
        {
            // Sign exists only in this layout, at index 6, so this report has seven parameters.
            // Code shared with the long printout must not set index 6 there.
            get { return DataDefinition.ParameterFields[6]; }
        }
    }
}
