using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Vellaza.Solrenex.Procurement.Canvass
{
    /// <summary>
    /// Summary description for CanvassRpt.
    /// </summary>
    public class CanvassRpt : ReportClass
    {
        public CanvassRpt()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CanvassRpt.rpt";
            }
            set
            {
                // do nothing
            }
        }
        public override bool NewGenerator
        {
            get { return true; }
            set
            {
                // do nothing
            }
        }
        public override string FullResourceName
        {
            get
            {
                return "Vellaza.Solrenex.Procurement.Canvass.CanvassRpt.rpt";
            }
            set
            {
                // do nothing
            }
        }

        #region Section Properties


        /// <summary>
        /// Gets the HeaderSection section.
        /// </summary>
        /// <value>The HeaderSection section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// Gets the Section2 section.
        /// </summary>
        /// <value>The Section2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        /// <value>The Section3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        /// <value>The Section4 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the ReportFooterSection2 section.
        /// </summary>
        /// <value>The ReportFooterSection2 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the ReportFooterSection3 section.
        /// </summary>
        /// <value>The ReportFooterSection3 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get { return this.ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// Gets the ReportFooterSection1 section.
        /// </summary>
        /// <value>The ReportFooterSection1 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get { return this.ReportDefinition.Sections[6]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        /// <value>The Section5 section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[7]; }
        }


        #endregion
        #region Report Parameter Field Definitions

        /// <summary>
        /// Gets the Parameter_Department parameter field definition.
        /// </summary>
        /// <value>The Parameter_Department parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Department
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        /// <summary>
        /// Gets the Parameter_RequestedBy parameter field definition.
        /// </summary>
        /// <value>The Parameter_RequestedBy parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_RequestedBy
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        /// <summary>
        /// Gets the Parameter_DatePrepared parameter field definition.
        /// </summary>
        /// <value>The Parameter_DatePrepared parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DatePrepared
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        /// <summary>
        /// Gets the Parameter_DateNeeded parameter field definition.
        /// </summary>
        /// <value>The Parameter_DateNeeded parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DateNeeded
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        /// <summary>
        /// Gets the Parameter_PreparedBy parameter field definition.
        /// </summary>
        /// <value>The Parameter_PreparedBy parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PreparedBy
        {
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        /// <summary>
        /// Gets the Parameter_ApprovedBy parameter field definition.
        /// </summary>
        /// <value>The Parameter_ApprovedBy parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ApprovedBy
        {
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        /// <summary>
        /// Gets the Parameter_HeaderAddress parameter field definition.
        /// </summary>
        /// <value>The Parameter_HeaderAddress parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HeaderAddress
        {
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        /// <summary>
        /// Gets the Parameter_PreparedByDesignation parameter field definition.
        /// </summary>
        /// <value>The Parameter_PreparedByDesignation parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PreparedByDesignation
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        /// <summary>
        /// Gets the Parameter_ApprovedByDesignation parameter field definition.
        /// </summary>
        /// <value>The Parameter_ApprovedByDesignation parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ApprovedByDesignation
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        /// <summary>
        /// Gets the Parameter_CanvassNo parameter field definition.
        /// </summary>
        /// <value>The Parameter_CanvassNo parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CanvassNo
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        /// <summary>
        /// Gets the report parameter_project by.
        /// </summary>
        /// <value>The Parameter_ProjectByName.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ProjectByName
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }


        /// <summary>
        /// Gets the Parameter_CheckedBy parameter field definition.
        /// </summary>
        /// <value>The Parameter_CheckedBy parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CheckedBy
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        /// <summary>
        /// Gets the Parameter_CheckedByDesignation parameter field definition.
        /// </summary>
        /// <value>The Parameter_CheckedByDesignation parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CheckedByDesignation
        {
            get { return this.DataDefinition.ParameterFields[12]; }
        }


        /// <summary>
        /// Gets the Parameter_ReprintedmageParam parameter field definition.
        /// </summary>
        /// <value>The Parameter_ReprintedmageParam parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReprintedmageParam
        {
            get { return this.DataDefinition.ParameterFields[13]; }
        }

        /// <summary>
        /// Gets the Parameter_CancelledImageParam parameter field definition.
        /// </summary>
        /// <value>The Parameter_CancelledImageParam parameter field definition.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CancelledImageParam
        {
            get { return this.DataDefinition.ParameterFields[14]; }
        }
        /// <summary>
        /// Gets the report paramter sUupplier Name.
        /// </summary>
        /// <value>The Parameter_SupplierName</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SupplierName
        {
            get { return this.DataDefinition.ParameterFields[15]; }
        }
        

        #endregion

    }
}
