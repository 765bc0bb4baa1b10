/*
 * Typed wrapper over the embedded DrSubRpt.rpt, which is the report the Viewer form loads, binds
 * detail rows to and fills with delivery receipt values. The name overrides point the Crystal
 * engine at the manifest resource. The other properties return parameter fields 0 to 13 and
 * sections 0 to 8 by position in the loaded definition. The Viewer sets parameters by name string,
 * so these positional accessors matter only to code that reads fields through them. They go stale
 * whenever the report's internal order changes.
 */
using System.ComponentModel;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace Vellaza.Solrenex.Sales.DeliveryReceipts
{
/// <summary>
    /// Summary description for DrSubRpt.
    /// </summary>
    public class DrSubRpt : ReportClass
    {
        public DrSubRpt() : base()
        {
        }

        /// <summary>
        /// Only the file part of the resource name. The setter is empty, so assigning a new name
        /// has no effect.
        /// </summary>
        public override string ResourceName
        {
            get { return "DrSubRpt.rpt"; }
            set { ; }
        }

        /// <summary>
        /// Fixed at true whatever is assigned.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// Gives "Vellaza.Solrenex.Sales.DeliveryReceipts.DrSubRpt.rpt". This must equal the manifest
        /// name of the embedded .rpt, so renaming the namespace or the file breaks loading.
        /// </summary>
        public override string FullResourceName
        {
            get
            { 
                return @"Vellaza.Solrenex.Sales.DeliveryReceipts." + this.ResourceName;
            }
            set
            {
                ;
            }
        }


        /// <summary>
        /// The fields at indices 0 to 13 carry the same trailing names as DrMainRpt's accessors 0
        /// to 13, with a Pm_ part added. Both run from customer at index 0 to headeraddress at
        /// index 13. Each lookup is by index, so the names above do not affect which field is
        /// returned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_customer
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_customeraddress
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_date
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_terms
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_pono
        {
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_sono
        {
            // Index 5 here carries the same trailing name as DrMainRpt's accessors at indices 19
            // and 33, which sit at different positions in that class.
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_tinno
        {
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_deliveredby
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_approvedby
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_preparedby
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_checkedby
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_datereceivedcounted
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_drno
        {
            // Index 12 in both this class and DrMainRpt.
            get { return this.DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Pm_headeraddress
        {
            // Index 13 is the last parameter accessor. The class exposes no fields beyond it, even
            // though the report may hold more.
            get { return this.DataDefinition.ParameterFields[13]; }
        }
        /// <summary>
        /// Gets the HeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection1
        {
            // Nine sections are exposed, indices 0 to 8, and the names do not follow the index.
            // Position 0 is HeaderSection1 and position 1 is HeaderSection. Across positions 2 to
            // 5 the PageHeaderSection numbers run 3, 4, 1, 2. Check the index itself, not the
            // name, before reusing a section.
            get { return ReportDefinition.Sections[0]; }
        }

        /// <summary>
        /// Gets the HeaderSection section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection
        {
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            // Position 2 here is PageHeaderSection3, while position 2 in DrMainRpt is named
            // PageHeaderSection2.
            get { return ReportDefinition.Sections[2]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get { return ReportDefinition.Sections[3]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get { return ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Gets the PageHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get { return ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            // Section3 to Section5 sit at positions 6 to 8 here but at 3 to 5 in DrMainRpt. A
            // property with the same name in the two classes therefore reads a different index.
            get { return ReportDefinition.Sections[6]; }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return ReportDefinition.Sections[7]; }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            // Highest exposed position, index 8. A section added to the report later has no typed
            // accessor and must be read from ReportDefinition.Sections.
            get { return ReportDefinition.Sections[8]; }
        }


    }

}
