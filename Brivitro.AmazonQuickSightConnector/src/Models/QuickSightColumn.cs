/*
 * Models one entry in a flat list that describes QuickSight content: dataset output fields,
 * physical input columns, calculated fields, sheets and the visuals placed on sheets all share
 * this one shape. Each constructor reads a single SDK model object plus caller-supplied ordering
 * data, and fills only the properties that source has; the rest stay null or at their defaults.
 * The Type string always joins the Column object type with one subtype (plain column, computed
 * column, sheet or visual), and Type and DataType are what tell the kinds apart. Visual entries
 * also take a level, a path and a parent id from the caller, which lets a sheet and its visuals be
 * arranged as two levels. Calculated-field entries parse their expression and record the fields it
 * reads as downstream columns.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Helpers;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    /// <summary>
    /// Represents Amazon QuickSight sheet's column
    /// Also used as dataset field
    /// </summary>
    public class QuickSightColumn
    {
        /// <summary>
        /// Set only by the sheet and visual constructors, from the SDK sheet or visual id. Every
        /// field and column constructor leaves it null, so a null Id marks a dataset field, an
        /// input column or a calculated field.
        /// </summary>
        public string Id { get; private set; }
        /// <summary>
        /// Set by every constructor. The output-column constructor also uses it as the key into the
        /// formula map, and visuals may take it from title text instead of the source name.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Holds two kinds of value. Output and input columns, and copies of them, get a type
        /// string from the data type helper. Visuals get a fixed label naming the visual kind.
        /// Sheets and calculated fields leave it null.
        /// </summary>
        public string DataType { get; private set; }
        /// <summary>
        /// Filled only from an output column or a sheet definition; every other kind leaves it
        /// null.
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// Taken as given from the caller in every constructor. It is neither validated nor made
        /// unique here, so ordering among entries depends on the caller.
        /// </summary>
        public int Position { get; private set; }
        /// <summary>
        /// Non-null only for computed columns: it holds either the formula map value for an output
        /// column or the calculated field's expression. A copied column never keeps it.
        /// </summary>
        public string Formula { get; private set; }
        /// <summary>
        /// Assigned in every constructor, so it is never null after construction. It holds whatever
        /// TypeToString returns for the Column object type paired with one of four subtypes.
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// Its meaning depends on the kind: a sheet definition's title, or a visual's subtitle
        /// text. Sheet summaries and fields leave it null.
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// Only visuals set it, to the id of the entry that contains them. It is stored exactly as
        /// passed, including null.
        /// </summary>
        public string ParentId { get; private set; }
        /// <summary>
        /// Defaults to 1 for every non-visual entry. Visual constructors overwrite it with the
        /// caller's level and do not check its range.
        /// </summary>
        public int Level { get; private set; } = 1;
        /// <summary>
        /// Empty by default. Visual constructors replace it with the caller's path, so passing null
        /// there leaves Path null rather than empty.
        /// </summary>
        public string Path { get; private set; } = string.Empty;

        /// <summary>
        /// Starts as an empty list and is replaced only by the calculated-field constructor, so it
        /// is never null once built. Every other kind reports no downstream columns.
        /// </summary>
        public List<QuickSightDownstreamColumn> DownstreamColumns { get; private set; } = [];

        // Constructors for fields
        public QuickSightColumn(Amazon.QuickSight.Model.OutputColumn outputColumn, Dictionary<string, string> computedFieldFormulas, int position)
        {
            // Name must be assigned before the formula lookup below, which uses it as the key. If
            // Name is null while the map is non-null, the Dictionary lookup throws
            // ArgumentNullException.
            Name = outputColumn.Name;
            Description = outputColumn.Description;
            // DataType is derived by the helper from the output column; Id, Title and ParentId
            // stay null for dataset fields, and Level stays at its default of 1.
            DataType = QuickSightColumnDataTypeHelper.GetType(outputColumn);
            Position = position;

            // Output columns whose name appears in the computed-field formulas map are computed
            // columns; the lookup is by name and case follows the dictionary's comparer. A null
            // map is allowed and makes every output column a plain column.
            if (computedFieldFormulas != null && computedFieldFormulas.TryGetValue(Name, out var column))
            {
                // The map value is stored unchanged as the formula text. A matching entry whose
                // value is null still counts as computed, which leaves Formula null while Type is
                // marked computed.
                Formula = column;
                Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COMPUTED_COLUMN);
            }
            else
            {
                // Reached when the map is null or has no entry for the name. Formula then stays
                // null.
                Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
            }
        }

        /// <summary>
        /// Builds a computed column from an analysis calculated field. It is always typed as a
        /// computed column, and DataType stays null because the calculated field carries no type
        /// here.
        /// </summary>
        public QuickSightColumn(CalculatedField calculatedField, int position, List<DataSetIdentifierDeclaration> dataSetIdentifierDeclarations)
        {
            // Name and Formula come straight from the SDK object. The expression is kept verbatim
            // even though it is also parsed below.
            Name = calculatedField.Name;
            Formula = calculatedField.Expression;
            // In the dashboard, calculated fields take the first positions from the shared
            // counter, and the sheets that follow continue the same sequence.
            Position = position;
            // Each field name the helper finds in the expression becomes one downstream column,
            // resolved against the calculated field's dataset identifier and the declarations
            // passed in. If the helper returns names in repeated form, a repeated name yields a
            // repeated entry because nothing here removes duplicates. An expression that uses no
            // fields leaves the list empty.
            DownstreamColumns = CalculatedFieldHelper.GetFieldNamesUsedInExpression(calculatedField.Expression)
                .Select(x => new QuickSightDownstreamColumn(calculatedField.DataSetIdentifier, x, dataSetIdentifierDeclarations))
                .ToList();
            // Type does not depend on the parsed names, so a calculated field whose expression
            // uses no fields is still a computed column.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.COMPUTED_COLUMN);
        }

        /// <summary>
        /// Builds a plain column from a physical table input column. Description and Formula stay
        /// null.
        /// </summary>
        public QuickSightColumn(InputColumn inputColumn, int position)
        {
            Name = inputColumn.Name;
            // Uses the helper's InputColumn overload, so the type string is derived from the input
            // column and not from an output column.
            DataType = QuickSightColumnDataTypeHelper.GetType(inputColumn);
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
        }

        /// <summary>
        /// Copies only the name and data type of another column under a new position and always
        /// types the copy as a plain column. Formula, description and downstream columns are not
        /// carried over, so copying a computed column drops its computed-column marking.
        /// </summary>
        public QuickSightColumn(QuickSightColumn column, int position)
        {
            Name = column.Name;
            DataType = column.DataType;
            // The position comes from the argument and never from the source column, so the copy
            // can be placed in a different ordering.
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
        }

        // Constructor for sheets
        public QuickSightColumn(SheetDefinition sheetDefinition, int position)
        {
            Name = sheetDefinition.Name;
            // The dashboard hands this same SheetId to the column factory with each of the sheet's
            // visuals, which is how visual entries can point back to their sheet.
            Id = sheetDefinition.SheetId;
            // Here Title is the sheet's own title. Visual constructors instead put the visual's
            // subtitle into Title.
            Title = sheetDefinition.Title;
            Description = sheetDefinition.Description;
            Position = position;
            // Sheets get the Sheet subtype. DataType, Formula and ParentId stay null, and Level
            // keeps its default of 1.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Sheet);
        }

        // Constructor for sheet summaries
        public QuickSightColumn(Amazon.QuickSight.Model.Sheet sheet, int position)
        {
            // A sheet summary supplies only a name and an id, so Title and Description stay null.
            // The dashboard builds sheet entries this way when it has no version definition.
            Name = sheet.Name;
            Id = sheet.SheetId;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Sheet);
        }

        #region Visuals

        /// <summary>
        /// Each visual constructor records the visual as a child entry. Level and Path come from
        /// the caller, ParentId links the visual to its containing entry, and Position orders it
        /// among siblings. When the visual has no title text, Name falls back to the VisualId, so
        /// Name is non-null whenever the visual has an id. A missing subtitle becomes an empty
        /// string rather than null.
        /// </summary>
        public QuickSightColumn(LineChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            // Worked example: a title whose PlainText is "Revenue" gives Name "Revenue". If Title,
            // FormatText or PlainText is null, Name becomes the VisualId, say "v1". An empty
            // PlainText is not null, so it yields an empty Name rather than the id.
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            // The subtitle follows the same null chain but falls back to an empty string, so a
            // visual entry built by any of these constructors never has a null Title.
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            // DataType holds a readable label naming the visual kind and is the only field that
            // differs between the visual constructors.
            DataType = "Line Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        /// <summary>
        /// Untitled visuals are named by their own VisualId, so two untitled visuals on one sheet
        /// still get distinct names as long as their ids differ.
        /// </summary>
        public QuickSightColumn(BarChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Bar Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(BoxPlotVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Box Plot Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        /// <summary>
        /// The overload that runs is chosen at compile time from the argument's static type. A
        /// caller holding a more general object must pick out the specific visual before calling.
        /// </summary>
        public QuickSightColumn(ComboChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Combo Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        /// <summary>
        /// Type is the same VISUAL subtype for every visual kind, so code that needs the chart kind
        /// must read DataType and not Type.
        /// </summary>
        public QuickSightColumn(CustomContentVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Custom Content Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        /// <summary>
        /// An empty visual has no title or subtitle to read, so its name is always the VisualId and
        /// its title is always empty.
        /// </summary>
        public QuickSightColumn(EmptyVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.VisualId;
            Title = string.Empty;
            Level = level;
            DataType = "Empty Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(FilledMapVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Filled Map Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(FunnelChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Funnel Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(GaugeChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Gauge Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(GeospatialMapVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Geospatial Map Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(HeatMapVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Heat Map Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(HistogramVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Histogram Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(InsightVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Insight Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(KPIVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "KPI Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(PieChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Pie Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(PivotTableVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Pivot Table Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(RadarChartVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Radar Chart Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(SankeyDiagramVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Sankey Diagram Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(ScatterPlotVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            // This label has no spaces, unlike the labels set by the other visual constructors, so
            // anything that matches these labels as text sees this one in a different form.
            DataType = "ScatterPlotVisual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(TableVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Table Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }

        public QuickSightColumn(TreeMapVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Tree Map Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }
        
        public QuickSightColumn(WaterfallVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Waterfall Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }
        
        /// <summary>
        /// If both the VisualId and the title text are null, Id and Name end up null. Nothing in
        /// these constructors rejects that.
        /// </summary>
        public QuickSightColumn(WordCloudVisual visual, int level, string path, int position, string parentId)
        {
            Id = visual.VisualId;
            Name = visual.Title?.FormatText?.PlainText ?? visual.VisualId;
            Title = visual.Subtitle?.FormatText?.PlainText ?? string.Empty;
            Level = level;
            DataType = "Word Cloud Visual";
            Path = path;
            Position = position;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.VISUAL);
            ParentId = parentId;
        }


        #endregion
    }
}
