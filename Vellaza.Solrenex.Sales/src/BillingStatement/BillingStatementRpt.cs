/*
 * Wraps a Crystal Reports document whose layout comes from the embedded resource named below, and
 * exposes its sections and parameter fields as typed properties. Every property looks up its
 * object by fixed position, so the indexes must follow the order inside the .rpt file: if that
 * file gains, loses or reorders sections or parameters, a property returns a different object or
 * fails on an index out of range. The Viewer form in this namespace sets parameters by name
 * through ReportDocument.SetParameterValue rather than through these properties, so its names must
 * match the .rpt's parameter names exactly.
 */
namespace Vellaza.Solrenex.Sales.BillingStatement
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class BillingStatementRpt : ReportClass
    {
        
        public BillingStatementRpt()
        {
        }
        
        /// <summary>
        /// Short file name of the report layout; the setter discards any value, so it cannot be
        /// changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "BillingStatementRpt.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Always reports true and ignores assignment.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Namespace plus file name of the embedded .rpt; if the file or namespace is renamed, this
        /// string must change with it or the layout resource no longer matches.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Sales.BillingStatement.BillingStatementRpt.rpt";
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
        {
            get
            {
                // Sections are read by position, first section at index 0.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // Index 1 in the report's section list.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                // Index 2; the property name carries no position information, so go by the index.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Index 3.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
        {
            get
            {
                // Index 4, although its name ends in 4 and the next property, Section4, reads
                // index 5.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Index 5.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get
            {
                // Index 6.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // Index 7, placed after ReportFooterSection2 in the list.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2
        {
            get
            {
                // Index 8, the last section these properties reach; the layout needs at least nine
                // sections for all of them to work.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Customer
        {
            get
            {
                // Parameter fields are read by position; index 0 is the one Viewer fills with the
                // customer name under the name "Customer".
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Address
        {
            get
            {
                // Index 1, filled by Viewer from the customer address.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Tin
        {
            get
            {
                // Index 2, filled from the customer TIN value.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date
        {
            get
            {
                // Index 3, filled from the statement date.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DrNo
        {
            get
            {
                // Index 4, filled from the statement's DR number.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PaymentTerms
        {
            get
            {
                // Index 5, filled from the payment terms.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Remarks
        {
            get
            {
                // Index 6, filled from the statement remarks.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PrintDate
        {
            get
            {
                // Index 7.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PreparedBy
        {
            get
            {
                // Index 8; Viewer passes the preparer's full name, or an empty string when no user
                // is found.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CheckedBy
        {
            get
            {
                // Index 9; Viewer passes the checker's full name, or an empty string when none is
                // found.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ApprovedBy
        {
            get
            {
                // Index 10; the approver's full name, or an empty string.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HeaderAddress
        {
            get
            {
                // Index 11; Viewer fills it with the address of the first company profile.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_AddChargesLabel
        {
            get
            {
                // Index 12.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReprintedmageParam
        {
            get
            {
                // Index 13; the name is spelled "ReprintedmageParam" here and in Viewer, and that
                // spelling has to match the .rpt parameter name.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CancelledImageParam
        {
            get
            {
                // Index 14; Viewer sets it true only for a cancelled statement.
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ApprovedByDesignation
        {
            get
            {
                // Index 15, the approver's designation or an empty string.
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PreparedByDesignation
        {
            get
            {
                // Index 16, the preparer's designation or an empty string.
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CheckedByDesignation
        {
            get
            {
                // Index 17, the checker's designation or an empty string.
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Number
        {
            get
            {
                // Index 18, filled from the statement number.
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ShippingMethod
        {
            get
            {
                // Index 19, filled from the shipping method name.
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_IsExempt
        {
            get
            {
                // Index 20, the highest parameter index used; Viewer passes the statement's
                // mIsExempt value.
                return this.DataDefinition.ParameterFields[20];
            }
        }
    }
}
