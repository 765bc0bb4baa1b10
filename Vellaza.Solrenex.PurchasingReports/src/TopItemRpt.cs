/*
 * Wraps the top item Crystal report in a typed class derived from ReportClass. It names the .rpt
 * layout embedded in this assembly and exposes the layout's five sections and four parameter
 * fields as properties. CachedTopItemRpt.CreateReport builds it and gives it its own Site.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace Vellaza.Solrenex.PurchasingReports
{
    public class TopItemRpt : ReportClass
    {
        public TopItemRpt() { }
        /// <summary>
        /// The setter discards any value, so the resource name stays fixed whatever a designer or
        /// caller assigns.
        /// </summary>
        public override string ResourceName { get => "TopItemRpt.rpt"; set { } }
        public override bool NewGenerator { get => true; set { } }
        
        /// <summary>
        /// Must be the namespace plus file name of the embedded .rpt, so renaming either one means
        /// changing this string too.
        /// </summary>
        public override string FullResourceName { get => "Vellaza.Solrenex.PurchasingReports.TopItemRpt.rpt"; set { } }
        /// <summary>
        /// Each section is fetched by its position in the layout, 0 through 4, so reordering
        /// sections in the .rpt shifts which section each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section HeaderSection { get => ReportDefinition.Sections[0]; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 { get => ReportDefinition.Sections[1]; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 { get => ReportDefinition.Sections[2]; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 { get => ReportDefinition.Sections[3]; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 { get => ReportDefinition.Sections[4]; }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HeaderAddress { get => DataDefinition.ParameterFields[0]; }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_User { get => DataDefinition.ParameterFields[1]; }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_StartDate { get => DataDefinition.ParameterFields[2]; }
        
        /// <summary>
        /// Parameters are fetched by index 0 through 3 in the layout's parameter order.
        /// Browsable(false) and the Hidden setting keep these accessors out of the property grid
        /// and out of designer-written code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_EndDate { get => DataDefinition.ParameterFields[3]; }
    }
}
