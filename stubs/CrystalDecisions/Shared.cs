// Stand-in for Crystal Reports' CrystalDecisions.Shared and CrystalDecisions.ReportSource types, written from this
// repository's callers only: the names the generated report classes declare, with no members, since nothing
// calls any.
using System;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { PortableDocFormat }

    /// <summary>Named by the report classes' ToolboxBitmap attribute only.</summary>
    public class ExportOptions { }

    /// <summary>What the generated Parameter_x properties return; no member of it is used.</summary>
    public interface IParameterField { }

    public class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    /// <summary>Implemented by the generated Cached* classes; nothing calls them through it.</summary>
    public interface ICachedReport { }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
    }
}
