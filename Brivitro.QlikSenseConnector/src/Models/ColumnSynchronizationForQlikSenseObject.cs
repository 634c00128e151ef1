/*
 * Turns Qlik sheets, sheet cells, cell fields and engine table columns into column-synchronization
 * records. Each constructor stores the database name and custom-field list, then calls the
 * Initialize overload that matches its inputs. Sheets get level 1, cells level 2 and fields level
 * 3. Each ExternalId is the parent's ExternalId plus ":" and the item's own id, so every parent id
 * is a prefix of its children's ids. Table columns also get level 1, with the source as parent.
 * Every overload fills its fields, then truncates them, then runs the base initialization.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models;

public class ColumnSynchronizationForQlikSenseObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
{
    /// <summary>
    /// The kind of a sheet cell (visualization, table or other), kept as the column's type code.
    /// </summary>
    public string CellType
    {
        get => Type;
        set => Type = value;
    }

    public ColumnSynchronizationForQlikSenseObject(SheetItem sheet,string AppName, string AppId, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        this.DatabaseName = databaseName;
        Initialize(sheet, AppName, AppId, position, isDbVersionWith900BytesNonClusteredIndexLimit);
    }

    public ColumnSynchronizationForQlikSenseObject(Cell cell, SheetItem sheet, string AppId, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        this.DatabaseName = databaseName;
        Initialize(cell, sheet, AppId, position, isDbVersionWith900BytesNonClusteredIndexLimit);
    }

    public ColumnSynchronizationForQlikSenseObject(FieldItem field,Cell cell, SheetItem sheet, string AppId, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        this.DatabaseName = databaseName;
        Initialize(field,cell, sheet, AppId, position, isDbVersionWith900BytesNonClusteredIndexLimit);
    }

    public ColumnSynchronizationForQlikSenseObject(Qlik.Engine.FieldInTableData columnData, string sourceId, string sourceName, string databaseName, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
        this.DatabaseName = databaseName;
        Initialize(columnData, sourceId, sourceName, position, isDbVersionWith900BytesNonClusteredIndexLimit);
    }

    void Initialize(SheetItem? sheet, string AppName, string AppId, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        // When the sheet has no title, the position stands in, so position 3 gives "sheet_3".
        this.Name = sheet?.Title ?? $"sheet_{position}";
        // A sheet's table is the app itself: the app id and app name, with the app as parent.
        this.TableExternalId = AppId;
        this.TableName = AppName;
        this.Level = 1;
        this.Datatype = "sheet";
        this.Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Sheet, SharedObjectSubtypeEnum.ObjectSubtype.Sheet);
        this.Position = position;
        this.Path = string.Empty;
        this.ExternalId = $"{AppId}:{sheet.Id}";
        this.ParentExternalId = AppId;
        this.Description = sheet?.Description;
        // Truncation runs only after every field is set, and before base.Initialize, so the base
        // step sees the shortened values.
        this.TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
        base.Initialize();
    }

    void Initialize(Cell? cell, SheetItem sheet, string AppId, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.Name = cell.Name;
        this.TableExternalId = AppId;
        this.TableName = sheet?.Title;
        this.Level = 2;
        // Datatype takes the engine's object type from cell.Info, while Type takes the cell's own
        // CellType.
        this.Datatype = cell.Info.Type;
        this.Type = cell.CellType;
        this.ParentExternalId = $"{AppId}:{sheet.Id}";
        this.Position = position;
        // Single quotes around the sheet title are stripped for the path, so "'Sales'" becomes
        // "Sales".
        this.Path = sheet?.Title?.Trim('\'');
        // For app "a1", sheet "s1" and cell "c1" this gives "a1:s1:c1", which is also the
        // ParentExternalId of that cell's fields.
        this.ExternalId = $"{AppId}:{sheet.Id}:{cell.Info.Id}";
        // Title falls back to an empty string when the cell has no title.
        this.Title = cell?.Title ?? "";
        this.TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
        base.Initialize();
    }
    void Initialize(FieldItem? field, Cell? cell, SheetItem sheet, string AppId, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.Name = field.Name;
        this.Title = string.Empty;
        this.TableExternalId = AppId;
        // A field's table is the cell that shows it, named by the cell name rather than by the
        // sheet.
        this.TableName = cell.Name;
        this.Level = 3;
        this.Datatype = field.Type;
        this.Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Sheet, SharedObjectSubtypeEnum.ObjectSubtype.Field);
        this.ParentExternalId = $"{AppId}:{sheet.Id}:{cell.Info.Id}";
        this.Position = position;
        // The path joins sheet title and cell name, for example "Sales.Revenue chart".
        this.Path = $"{sheet.Title}.{cell.Name}";
        this.ExternalId = $"{AppId}:{sheet.Id}:{cell.Info.Id}:{field.Id}";
        // Only fields whose type is "measure" get a formula, taken from SourceName; every other
        // field gets null.
        this.ComputedFormula = this.Datatype == "measure" ? field.SourceName : null;
        this.TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
        base.Initialize();
    }

    void Initialize(Qlik.Engine.FieldInTableData columnData, string SourceId, string SourceName, int position, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
    {
        this.Name = columnData.Name;
        this.TableExternalId = SourceId;
        this.TableName = SourceName;
        this.Level = 1;
        this.Datatype = string.Empty;
        // Type is the enum member name of Column, not the TypeToString form the other overloads
        // use.
        this.Type = SharedObjectSubtypeEnum.ObjectSubtype.Column.ToString();
        this.ParentExternalId = SourceId;
        this.Position = position;
        this.Path = string.Empty;
        // Source "src1" and column "Amount" give "src1:Amount".
        this.ExternalId = $"{this.ParentExternalId}:{this.Name}";
        this.Description = columnData.Comment;
        // Nullable comes from whether the engine reports nulls in the column data.
        this.Nullable = columnData.HasNull;
        this.TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
        base.Initialize();
    }

    /// <summary>
    /// Both explicit interface members forward to the class's own Name and Title. Reads and writes
    /// through IReportTruncateDataObject therefore act on the same values.
    /// </summary>
    string IReportTruncateDataObject.Name { get => Name; set => Name = value; }
    string IReportTruncateDataObject.Title { get => Title; set => Title = value; }
}
