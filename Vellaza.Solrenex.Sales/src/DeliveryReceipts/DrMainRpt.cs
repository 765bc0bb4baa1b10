/*
 * Typed wrapper over the embedded DrMainRpt.rpt report. The overridden name properties tell the
 * Crystal engine which manifest resource to load. The other properties return parameter fields and
 * sections by fixed position in the loaded definition, and each read goes through DataDefinition
 * or ReportDefinition rather than a cached copy. Every index is tied to the order inside the .rpt
 * file, so editing the report in the designer can shift positions and make an accessor return a
 * different parameter or section.
 */
using System.ComponentModel;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
/// <summary>
    /// Summary description for DrMainRpt.
    /// </summary>
    public class DrMainRpt : ReportClass
    {
        public DrMainRpt() : base()
        {
        }

        /// <summary>
        /// Only the file name. FullResourceName adds the namespace in front of it. The setter
        /// discards the value, so this name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get { return "DrMainRpt.rpt"; }
            set { ; }
        }

        /// <summary>
        /// Always true. Assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// Gives "Vellaza.Solrenex.Sales.DeliveryReceipts.DrMainRpt.rpt". This must match the manifest
        /// name of the embedded .rpt. Renaming the namespace or moving the file changes that name,
        /// and the report is no longer found.
        /// </summary>
        public override string FullResourceName
        {
            get
            { 
                // Read through ResourceName on every call, so the two values always change
                // together.
                return @"Vellaza.Solrenex.Sales.DeliveryReceipts." + this.ResourceName;
            }
            set
            {
                ;
            }
        }


        /// <summary>
        /// Parameters are addressed by position, not by name: index 0 is whatever the report lists
        /// first. Code that sets values by name through SetParameterValue is unaffected if the
        /// report is reordered, but these accessors are affected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_customer
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_customeraddress
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_date
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_terms
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_pono
        {
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_sono
        {
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tinno
        {
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_deliveredby
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_approvedby
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_preparedby
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_checkedby
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_datereceivedcounted
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_drno
        {
            // Positions 0 to 13 run without gaps in this class. The next two accessors jump to 19
            // and 33.
            get { return this.DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_headeraddress
        {
            get { return this.DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DrSubRptrpt_Pm_sono
        {
            // Index 19 leaves a gap after 13, and positions 14 to 18 have no accessor here. Adding
            // one means checking the report's own parameter order first.
            get { return this.DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DrSubRptrpt___01_Pm_sono
        {
            // A second field whose name ends in the same Pm_sono part, at index 33. The two are
            // separate entries at separate positions, so reading one does not give the other.
            get { return this.DataDefinition.ParameterFields[33]; }
        }
        /// <summary>
        /// Gets the HeaderSection section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
        {
            // Sections are also read by position; this class exposes six, indices 0 to 5. Numbers
            // in the property names do not match the index: index 1 is ReportHeaderSection1 and
            // index 2 is PageHeaderSection2.
            get { return ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// Gets the ReportHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            // Section3 to Section5 sit at indices 3 to 5 here. DrSubRpt uses the same property
            // names for indices 6 to 8.
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            // Highest position this class exposes. Any further sections are reachable only through
            // ReportDefinition.Sections directly.
            get { return ReportDefinition.Sections[5]; }
        }


    }

}
