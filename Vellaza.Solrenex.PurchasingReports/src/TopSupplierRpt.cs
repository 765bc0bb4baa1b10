/*
 * Wraps the top supplier Crystal report in a typed class derived from ReportClass. It names the
 * .rpt layout embedded in this assembly and exposes the layout's five sections and four parameter
 * fields as properties. CachedTopSupplierRpt.CreateReport builds it and gives it its own Site.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace Vellaza.Solrenex.PurchasingReports
{
    public class TopSupplierRpt : ReportClass
    {
        public TopSupplierRpt() { }
        /// <summary>
        /// The setter ignores assignments, so this resource name cannot be changed at run time or
        /// by the designer.
        /// </summary>
        public override string ResourceName { get => "TopSupplierRpt.rpt"; set { } }
        public override bool NewGenerator { get => true; set { } }
        
        /// <summary>
        /// Has to match the namespace-qualified name of the embedded .rpt, so moving or renaming
        /// the file requires editing this string.
        /// </summary>
        public override string FullResourceName { get => "Vellaza.Solrenex.PurchasingReports.TopSupplierRpt.rpt"; set { } }
        /// <summary>
        /// Sections are looked up by index 0 through 4 rather than by name, so these properties
        /// depend on the section order saved in the layout.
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
        /// Like the other parameter accessors, this one relies on position, here index 3. If a
        /// parameter is added or reordered in the .rpt, these properties return the wrong fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_EndDate { get => DataDefinition.ParameterFields[3]; }
    }
}
