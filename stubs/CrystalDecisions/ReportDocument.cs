// Stand-in for Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine), written from this
// repository's callers only. No .rpt layout is read: a report keeps the rows handed to SetDataSource (its own,
// its tables' and its subreports') and the values handed to SetParameterValue, and lists them as lines of
// text, which ExportToStream writes as a PDF and the viewer shows and prints. ToString() stays Component's,
// since the print history keys on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private const int LineWidth = 96;
        private readonly OrderedDictionary parameters = new OrderedDictionary();
        internal IEnumerable data;

        public Database Database { get; } = new Database();
        public Subreports Subreports { get; } = new Subreports();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public void SetDataSource(IEnumerable data)
        {
            this.data = data;
        }

        public void SetParameterValue(string name, object value)
        {
            parameters[name] = value;
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            return new MemoryStream(Pdf.Write(TextLines()));
        }

        /// <summary>The report as rows of cells: its name, the parameters, then the data, tables and subreports.</summary>
        internal List<string[]> Lines()
        {
            var lines = new List<string[]> { new[] { GetType().Name } };
            foreach (DictionaryEntry p in parameters) lines.Add(new[] { (string)p.Key, Text(p.Value) });
            AddRows(lines, "Data", data);
            foreach (var t in Database.Tables.items) AddRows(lines, "Table " + t.Key, t.Value.data);
            foreach (var s in Subreports.items)
            {
                lines.Add(new[] { "Subreport " + s.Key });
                lines.AddRange(s.Value.Lines().Skip(1));
            }
            return lines;
        }

        /// <summary>The same rows as text, cells joined by " | " and cut into lines of at most LineWidth characters.</summary>
        internal List<string> TextLines()
        {
            var text = new List<string>();
            foreach (string line in Lines().Select(cells => string.Join(" | ", cells)))
                for (int i = 0; i == 0 || i < line.Length; i += LineWidth)
                    text.Add(line.Substring(i, Math.Min(LineWidth, line.Length - i)));
            return text;
        }

        private static void AddRows(List<string[]> lines, string title, IEnumerable rows)
        {
            if (rows == null) return;
            lines.Add(new[] { title });
            PropertyDescriptor[] columns = null;
            foreach (object row in rows)
            {
                if (columns == null)
                {
                    columns = TypeDescriptor.GetProperties(row).Cast<PropertyDescriptor>().ToArray();
                    lines.Add(columns.Select(c => c.Name).ToArray());
                }
                lines.Add(columns.Select(c => Text(c.GetValue(row))).ToArray());
            }
        }

        private static string Text(object value)
        {
            return value is byte[] bytes ? "(" + bytes.Length + " bytes)" : Convert.ToString(value);
        }
    }

    /// <summary>Base of the generated report classes, which override these three.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables
    {
        internal readonly Dictionary<string, Table> items = new Dictionary<string, Table>();

        public Table this[string name]
        {
            get { return items.TryGetValue(name, out Table t) ? t : items[name] = new Table(); }
        }
    }

    public class Table
    {
        internal IEnumerable data;

        public void SetDataSource(IEnumerable data)
        {
            this.data = data;
        }
    }

    public class Subreports
    {
        internal readonly Dictionary<string, ReportDocument> items = new Dictionary<string, ReportDocument>();

        public ReportDocument this[string name]
        {
            get { return items.TryGetValue(name, out ReportDocument r) ? r : items[name] = new ReportDocument(); }
        }
    }

    // The generated classes read sections and parameter fields by position; with no layout these are
    // placeholders, and nothing reads them.
    public class Section { }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Sections
    {
        public Section this[int index] => new Section();
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class ParameterFieldDefinitions
    {
        public IParameterField this[int index] => new ParameterFieldDefinition();
    }

    public class ParameterFieldDefinition : IParameterField { }
}
