// Stand-in for the Infragistics grid layout model (layout, override, bands, columns, summaries and
// the grid enums), written from this repository's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Holds the settings a grid or combo designer writes, and turns a data source into a band's
    /// columns. Most classes here only store what they are given, and the layout creates its first
    /// band on demand through Band0. Designer columns arrive through ColumnsCollection.AddRange and
    /// are marked FromDesigner. Bind then drops the columns of any earlier binding and adds a
    /// column for each list item property not already declared. It points every matching column at
    /// its PropertyDescriptor and re-sorts the columns by Header.VisiblePosition. New columns sit
    /// at int.MaxValue, so they follow the designer's. Cells later read and write the bound object
    /// through that descriptor.
    /// </summary>
    public enum CellClickAction { Default, EditAndSelectText, RowSelect, CellSelect }
    public enum Activation { AllowEdit, ActivateOnly, NoEdit }
    public enum ColumnStyle { Default, Button }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum ScrollStyle { Default, Immediate }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum HeaderClickAction { Default, SortMulti }
    public enum ShowExpansionIndicator { Default, CheckOnExpand, Never }
    public enum FilterUIType { Default, FilterRow }
    public enum FilterOperatorDefaultValue { Default, Contains, Equals }
    public enum Nullable { Default, Nothing, EmptyString }
    public enum AutoFitStyle { None, ExtendLastColumn, ResizeAllColumns }
    public enum SummaryType { Sum }
    public enum SummaryPosition { UseSummaryPositionColumn }
    public enum SummaryDisplayAreas { Default, BottomFixed }
    public enum AllowRowSummaries { Default, True }
    public enum UltraGridAction { EnterEditMode, NextCell, PrevCell }
    public enum SiblingRow { Next, Previous }

    /// <summary>Layout of a grid or combo: the designer's bands and settings.</summary>
    public class UltraGridLayout
    {
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public Appearance Appearance { get; set; } = new Appearance();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();
        public List<UltraGridBand> BandsSerializer { get { return Bands; } }
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }

        /// <summary>The band the bound list fills; a designer band if there is one.</summary>
        internal UltraGridBand Band0
        {
            get
            {
                if (Bands.Count == 0) Bands.Add(new UltraGridBand("Band 0", -1));
                return Bands[0];
            }
        }
    }

    public class UltraGridOverride
    {
        public DefaultableBoolean AllowUpdate { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public ShowExpansionIndicator ExpansionIndicator { get; set; }
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>
    /// A band: the columns shown for one bound list. Columns added before the first binding come
    /// from the designer; binding adds one column per public property of the bound item type.
    /// </summary>
    public class UltraGridBand
    {
        /// <summary>
        /// parentIndex is ignored, so bands here have no parent band, whereas Infragistics uses it
        /// to place a child band under its parent.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
        }

        public string Key { get; }
        public ColumnsCollection Columns { get; }
        public SummarySettingsCollection Summaries { get; } = new SummarySettingsCollection();
        public bool UseRowLayout { get; set; }
        public bool CardView { get; set; }

        /// <summary>
        /// Rebuilds the columns for dataSource and returns its rows' objects. Property columns the
        /// designer did not declare are hidden when hideNewColumns is set and the designer declared
        /// any; with no designer columns every property is shown. Collection properties (child
        /// bands) and byte arrays are never shown.
        /// </summary>
        internal IList Bind(object dataSource, bool hideNewColumns)
        {
            object source = ListBindingHelper.GetList(dataSource);
            IList list = source as IList ?? (source as IEnumerable)?.Cast<object>().ToList() ?? (IList)new List<object>();
            Columns.List.RemoveAll(c => !c.FromDesigner);
            bool hasDesigner = Columns.List.Count > 0;
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(source))
            {
                UltraGridColumn column = Columns.List.FirstOrDefault(c => c.Key == property.Name);
                if (column == null)
                {
                    column = new UltraGridColumn(property.Name) { Band = this };
                    column.Header.VisiblePosition = int.MaxValue;
                    column.Hidden = hideNewColumns && hasDesigner
                        || property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
                    Columns.List.Add(column);
                }
                column.Property = property;
            }
            // Stable sort: designer columns by position, then properties in declaration order.
            List<UltraGridColumn> ordered = Columns.List.OrderBy(c => c.Header.VisiblePosition).ToList();
            Columns.List.Clear();
            Columns.List.AddRange(ordered);
            return list;
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand band;
        internal readonly List<UltraGridColumn> List = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public int Count { get { return List.Count; } }
        public UltraGridColumn this[int index] { get { return List[index]; } }
        public UltraGridColumn this[string key]
        {
            get { return List.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("Column not found: " + key); }
        }

        public bool Exists(string key) { return List.Any(c => c.Key == key); }

        /// <summary>Designer columns.</summary>
        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns)
            {
                column.Band = band;
                column.FromDesigner = true;
                List.Add(column);
            }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridColumn
    {
        public UltraGridColumn(string key) { Key = key; }
        /// <summary>
        /// index is ignored in this stub; Index is instead worked out from the column's current
        /// place in its band's list.
        /// </summary>
        public UltraGridColumn(string key, int index) : this(key) { }

        public string Key { get; }
        public UltraGridBand Band { get; internal set; }
        public int Index { get { return Band.Columns.List.IndexOf(this); } }
        public UltraGridColumnHeader Header { get; } = new UltraGridColumnHeader();
        public bool Hidden { get; set; }
        public int Width { get; set; }
        public string Format { get; set; }
        public string NullText { get; set; }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Nullable Nullable { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();

        internal bool FromDesigner;
        /// <summary>The bound property, or null for a designer column the list type lacks.</summary>
        internal PropertyDescriptor Property;
    }

    public class UltraGridColumnHeader
    {
        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
    }

    public class RowLayoutColumnInfo
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public Size PreferredCellSize { get; set; }
    }

    /// <summary>A footer summary from the designer; kept, not drawn.</summary>
    public class SummarySettings
    {
        /// <summary>
        /// Only the key, summary type and source column key are kept; Infragistics also keeps the
        /// other arguments, such as the band and the summary position column.
        /// </summary>
        public SummarySettings(string key, SummaryType summaryType, object customSummaryCalculator, string sourceColumnKey,
            int sourceColumnIndex, bool sourceColumnIsInBand, string bandKey, int bandIndex, SummaryPosition summaryPosition,
            string summaryPositionColumnKey, int summaryPositionColumnIndex, bool summaryPositionColumnIsInBand)
        {
            Key = key;
            SummaryType = summaryType;
            SourceColumnKey = sourceColumnKey;
        }

        public string Key { get; }
        public SummaryType SummaryType { get; }
        public string SourceColumnKey { get; }
        public string DisplayFormat { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance GroupBySummaryValueAppearance { get; set; } = new Appearance();
    }

    public class SummarySettingsCollection : List<SummarySettings> { }
}
