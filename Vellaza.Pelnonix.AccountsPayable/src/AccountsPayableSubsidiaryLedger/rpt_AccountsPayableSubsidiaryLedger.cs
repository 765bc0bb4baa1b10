/*
 * Wraps a Crystal Reports definition embedded as a resource, so the accounts payable subsidiary
 * ledger can be loaded as a typed report object, and supplies a cacheable component that hands out
 * instances of it. The report class points the engine at the embedded .rpt through its two
 * resource-name overrides. It then exposes the report's sections and parameter fields by fixed
 * position, so callers can set values such as the date range and payee without looking fields up
 * by name. The cached component creates a fresh report on each request, copies its own Site onto
 * it, and reports fixed caching settings. Every positional index holds only while the embedded
 * .rpt keeps the same section and parameter order.
 */
namespace Vellaza.Pelnonix.AccountsPayable.AccountsPayableSubsidiaryLedger {
    
    
    /// <summary>
    /// Summary description for rpt_AccountsPayableSubsidiaryLedger.
    /// </summary>
    public class rpt_AccountsPayableSubsidiaryLedger : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        #region Class Constructor
		
		/// <summary>
		/// Does no work of its own; locating the report file is left to the base ReportClass and
		/// the resource-name overrides below.
		/// </summary>
		public rpt_AccountsPayableSubsidiaryLedger()
        {
        }
		#endregion
        
        #region Overriden Properties
        /// <summary>
        /// Returns the bare file name of the embedded report, and the empty setter discards any
        /// assigned value so the name cannot be changed at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "rpt_AccountsPayableSubsidiaryLedger.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Always answers true, and the setter ignores assignments, so this flag stays fixed for
        /// every instance.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
		
		/// <summary>
		/// This string must match the namespace-qualified name under which the .rpt is embedded in
		/// the assembly. If the namespace or the file name changes, the string has to change with
		/// it.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "Vellaza.Pelnonix.AccountsPayable.AccountsPayableSubsidiaryLedger.rpt_AccountsPayableSubsidiaryLedger.rpt";
			}
			set
			{
				// do nothing
			}
		}
		#endregion
        
        #region Section Properties
        
        /// <summary>
        /// Sections are taken by position, with Section1 at index 0 through Section5 at index 4,
        /// read from the live ReportDefinition on each call. Browsable(false) and Hidden keep these
        /// properties out of the property grid and out of designer serialization.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
		#endregion
        
        #region  Available Parameter Properties
        
        /// <summary>
        /// Parameter fields are read by index rather than by name, so each property returns the
        /// field at its position in the .rpt. Inserting or reordering parameters in the report
        /// shifts every index after the change.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_CompanyAddress {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_StartDate {
            get {
                // Index 1, so the start date must be the second parameter defined in the report.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_EndDate {
            get {
                // Index 2; together with the start date it bounds the period shown in the ledger.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_PayeeName {
            get {
                // Index 3, the fourth parameter field.
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_CompanyName
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_CompanyTinNo
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_param_SoftwareName
        {
            get
            {
                // Index 6, the seventh and last parameter field exposed by this class.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        #endregion
    }
    
    
    /// <summary>
    /// Uses the report.bmp image stored alongside ExportOptions as the toolbox icon for this
    /// component.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedrpt_AccountsPayableSubsidiaryLedger : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        #region Constructors
        
        public Cachedrpt_AccountsPayableSubsidiaryLedger()
        {
        }
		#endregion
        
        #region ICachedReport Members
        
        /// <summary>
        /// Always reports that the report may be cached; assignments are ignored.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Returns false, so database logon information is not shared between cached report
        /// instances; the setter ignores assignments.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // do nothing
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            // Uses the library's default cache timeout instead of a value of its own, and discards
            // any assigned value.
            get {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Builds a new report object on every call instead of reusing one. Copying Site places the
        /// report in the same container as this component.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            rpt_AccountsPayableSubsidiaryLedger rpt = new rpt_AccountsPayableSubsidiaryLedger();
            rpt.Site = this.Site;
            return rpt;
        }
		
		/// <summary>
		/// Ignores the request and always returns null, so no custom cache key is built here.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
		#endregion
    }
}
