/*
 * Gives typed access to a Crystal Reports receipt definition that is embedded in the assembly as a
 * resource. The resource-name overrides tell the ReportClass base which .rpt to load. The
 * remaining properties return report sections and parameter fields by fixed position, not by name.
 * Callers fill the receipt by setting values on the Parameter_ properties before the report is
 * shown or exported. Every index must match the order inside the embedded definition, so
 * reordering sections or parameters in the designer makes these properties return the wrong
 * objects without any error.
 */
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.Sql;
using System.Data.SqlClient;

namespace Vellaza.Solrenex.Sales.CollectionReceipts
{
    /// <summary>
    /// Summary description for CrMainRpt.
    /// </summary>
    public class CrMainRpt : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor adds nothing; loading relies on the ReportClass base together with the
        /// resource names below.
        /// </summary>
        public CrMainRpt() { }

        /// <summary>
        /// The setters of these three overrides discard any value, so this class always resolves to
        /// the same embedded definition.
        /// </summary>
        public override string ResourceName { get { return "CrMainRpt.rpt"; } set { /* do nothing */ } }
        public override bool NewGenerator { get { return true; } set { /* do nothing */ } }
        /// <summary>
        /// This string must equal the manifest resource name, namespace included. Moving the .rpt
        /// file to another folder or namespace changes that name, and then the report definition is
        /// no longer found under this string.
        /// </summary>
        public override string FullResourceName { get { return "Vellaza.Solrenex.Sales.CollectionReceipts.CrMainRpt.rpt"; } set { /* do nothing */ } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
        {
            get
            {
                // Sections are fetched by position each time the getter runs, and index 0 is the
                // first section of the definition. Inserting or removing a section in the designer
                // shifts indexes 0 to 4, and the property names then point at different sections.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 4 is the highest section position used, so the definition is expected to
                // hold at least five sections.
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_customer
        {
            get
            {
                // Parameter fields are fetched by position 0 to 13; the names of these properties
                // follow those positions and are never used for the lookup.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_customeraddress
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_date
        {
            get
            {
                // The date parameter is position 2, between the customer address at 1 and the TIN
                // at 3.
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tinno
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_crno
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_headeraddress
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_businessstyle
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_totaldueamount
        {
            get
            {
                // Related parameters are not next to each other: customeraddress and
                // customeraddress2 sit at 1 and 8, amountinwords and amountinwords2 at 9 and 11,
                // and remarks and remarks2 at 10 and 13. Their positions therefore can't be worked
                // out from the names.
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_customeraddress2
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_amountinwords
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_remarks
        {
            get
            {
                // Position 10 belongs to remarks, which sits between the two amount-in-words
                // fields at 9 and 11.
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_amountinwords2
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_paymentfor
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_remarks2
        {
            get
            {
                // Index 13 is the last position exposed, so the wrapper covers fourteen parameter
                // fields, positions 0 through 13.
                return this.DataDefinition.ParameterFields[13];
            }
        }
    }
}
