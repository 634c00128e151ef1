/*
 * Holds one custom field definition in an editable, selectable form, copied either from a stored
 * CustomFieldObject or from a suggested field. Fifteen per-object-kind visibility flags, all true
 * by default, drive AlwaysVisible, NeverVisible and IsFieldVisible, which pairs each flag with the
 * object kind asked about and with the row's selection state. Setting FieldName recomputes
 * ColumnIndex, so the column position is derived from the name rather than set on its own. The
 * many Is...Type properties forward the nullable Type to CustomFieldTypeEnum helpers, and
 * CreateValidDefinition uses them to normalize a definition string.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.DataProcessing.Synchronize.Classes
{
    public class CustomFieldRow : SelectWithTitleObject, ISelectableWithTitle
    {
        /// <summary>
        /// Backing field for FieldName; it is written only through that property's setter, so
        /// ColumnIndex stays in step with it.
        /// </summary>
        string fieldName;
        /// <summary>
        ///  Custom Field ID from the database
        /// </summary>
        public int CustomFieldId { get; set; }

        public int OrdinalPosition { get; set; }
        
        public string Code { get; set; }

        public string Description { get; set; }
        public string FieldName 
        {
            get { return fieldName; } 
            // Each assignment looks up ColumnIndex for the new name, including the one in the
            // CustomFieldObject constructor; rows built by the other two constructors never set
            // FieldName, so their ColumnIndex stays 0.
            set 
            { 
                fieldName = value;
                ColumnIndex = CustomFieldsData.GetFieldColumnIndex(this.FieldName);
            }
        }
        public bool? IsOverridingNormalField { get; set; }
        /// <summary>
        /// All visibility flags start true, so a row made with the parameterless constructor counts
        /// as AlwaysVisible until some flag is cleared.
        /// </summary>
        public bool TableVisibility { get; set; } = true;
        public bool ProcedureVisibility { get; set; } = true;
        public bool ColumnVisibility { get; set; } = true;
        public bool RelationVisibility { get; set; } = true;
        public bool KeyVisibility { get; set; } = true;
        public bool TriggerVisibility { get; set; } = true;
        public bool ParameterVisibility { get; set; } = true;
        public bool AreaVisibility { get; set; } = true;
        public bool DocumentationVisibility { get; set; } = true;
        public bool TermVisibility { get; set; } = true;
        public bool LookupVisibility { get; set; } = true;
        public bool LookupValueVisibility { get; set; } = true;
        public bool ReportVisibility { get; set; } = true;
        public bool DomainVisibility { get; set; } = true;
        public bool ColumnLineageVisibility { get; set; } = true;
        public CustomFieldTypeEnum.CustomFieldType? Type { get; set; }

        public string Definition { get; set; }

        public int? CustomFieldClassId { get; set; }
        public string CustomFieldClassName { get; set; }
        public bool IsClassificatorField { get; set; }

        public string Format { get; set; }

        public int Pinned { get; set; }

        // Column 'CustomFieldX'
        public string FieldPropertyName { get => CustomFieldsData.GetFieldPropertyName(FieldName); }
        /// <summary>
        /// Only the FieldName setter changes this value.
        /// </summary>
        public int ColumnIndex { get; private set; }
        /// <summary>
        /// One less than ColumnIndex, for use as an array position: ColumnIndex 3 gives 2, and a
        /// row whose FieldName was never set gives -1.
        /// </summary>
        public int ColumnIndexInArray { get => ColumnIndex-1; }
        public bool IsOpenDefinitionType { get => CustomFieldTypeEnum.IsOpenDefinitionType(Type); }
        public bool IsClosedDefinitionType { get => CustomFieldTypeEnum.IsClosedDefinitionType(Type); }
        public bool IsDefinitionType { get => CustomFieldTypeEnum.IsDefinitionType(Type); }
        /// <summary>
        /// True for any closed definition type plus the four StringDomain lookup, multi-list
        /// lookup, tag and list types.
        /// </summary>
        public bool IsDomainValueType { get => IsClosedDefinitionType || Type == CustomFieldTypeEnum.CustomFieldType.StringDomainLookup || Type == CustomFieldTypeEnum.CustomFieldType.StringDomainMultiListLookup || Type == CustomFieldTypeEnum.CustomFieldType.StringDomainTag || Type == CustomFieldTypeEnum.CustomFieldType.StringDomainList; }
        public bool IsUserType { get => CustomFieldTypeEnum.IsUserType(Type); }
        public bool IsMultiListType { get => CustomFieldTypeEnum.IsMultiListType(Type); }
        public bool IsDateType { get => CustomFieldTypeEnum.IsDateType(Type); }
        public bool IsTagType { get => CustomFieldTypeEnum.IsTagType(Type); }
        public bool IsColorType { get => CustomFieldTypeEnum.IsColorType(Type); }
        public bool IsIntegerType { get => CustomFieldTypeEnum.IsIntegerType(Type); }
        public bool IsCheckboxType { get => CustomFieldTypeEnum.IsCheckboxType(Type); }
        public string TypeForDisplay { get => CustomFieldTypeEnum.TypeToDisplayString(Type); }

        /// <summary>
        /// True only when all fifteen flags are set; a mix of set and cleared flags makes both this
        /// and NeverVisible false.
        /// </summary>
        public bool AlwaysVisible 
        { 
            
            get
            {
                return TableVisibility && ProcedureVisibility && ColumnVisibility &&
                    RelationVisibility && KeyVisibility && TriggerVisibility && ParameterVisibility &&
                    AreaVisibility && DocumentationVisibility && TermVisibility && LookupVisibility &&
                    LookupValueVisibility && ReportVisibility && DomainVisibility && ColumnLineageVisibility;
            }
        }

        /// <summary>
        /// True only when all fifteen flags are cleared.
        /// </summary>
        public bool NeverVisible
        {
            
            get
            {
                return !TableVisibility && !ProcedureVisibility && !ColumnVisibility &&
                    !RelationVisibility && !KeyVisibility && !TriggerVisibility && !ParameterVisibility &&
                    !AreaVisibility && !DocumentationVisibility && !TermVisibility && !LookupVisibility &&
                    !LookupValueVisibility && !ReportVisibility && !DomainVisibility && !ColumnLineageVisibility;
            }
        }

        // Constructors
        public CustomFieldRow()
        {

        }

        /// <summary>
        /// Copies title, visibility, type, definition, class, format and override flag from a
        /// suggestion; id, code, description, position, pinning and FieldName are left unset, so
        /// ColumnIndex stays 0.
        /// </summary>
        public CustomFieldRow(BaseCustomFieldDB.SuggestedCustomField suggestedField)
        {
            Title = suggestedField.Title;
            TableVisibility = suggestedField.TableVisibility;
            ProcedureVisibility = suggestedField.ProcedureVisibility;
            ColumnVisibility = suggestedField.ColumnVisibility;
            RelationVisibility = suggestedField.RelationVisibility;
            KeyVisibility = suggestedField.KeyVisibility;
            TriggerVisibility = suggestedField.TriggerVisibility;
            ParameterVisibility = suggestedField.ParameterVisibility;
            AreaVisibility = suggestedField.AreaVisibility;
            DocumentationVisibility = suggestedField.DocumentationVisibility;
            TermVisibility = suggestedField.TermVisibility;
            LookupVisibility = suggestedField.LookupVisibility;
            LookupValueVisibility = suggestedField.LookupValueVisibility;
            ReportVisibility = suggestedField.ReportVisibility;
            DomainVisibility = suggestedField.DomainVisibility;
            ColumnLineageVisibility = suggestedField.ColumnLineageVisibility;
            Type = suggestedField.Type;
            Definition = suggestedField.Definition;
            CustomFieldClassId = suggestedField.CustomFieldClassId;
            CustomFieldClassName = suggestedField.CustomFieldClassName;
            Format = suggestedField.Format;
            IsOverridingNormalField = suggestedField.IsOverridingNormalField;
        }

        /// <summary>
        /// Copies a stored field: FieldName goes through its setter so ColumnIndex is computed,
        /// Type is parsed from its stored string, and any nonzero ClassificatorCf marks the row as
        /// a classificator field.
        /// </summary>
        public CustomFieldRow(CustomFieldObject row)
        {
            this.CustomFieldId = row.CustomFieldId;
            this.OrdinalPosition = row.OrdinalPosition;
            this.FieldName = row.FieldName;
            this.Title = row.Title;
            this.Code = row.Code;
            this.Description = row.Description;
            this.TableVisibility = row.TableVisibility;
            this.ProcedureVisibility = row.ProcedureVisibility;
            this.ColumnVisibility = row.ColumnVisibility;
            this.RelationVisibility = row.RelationVisibility;
            this.KeyVisibility = row.KeyVisibility;
            this.TriggerVisibility = row.TriggerVisibility;
            this.ParameterVisibility = row.ParameterVisibility;
            this.AreaVisibility = row.AreaVisibility;
            this.DocumentationVisibility = row.DocumentationVisibility;
            this.TermVisibility = row.TermVisibility;
            this.LookupVisibility = row.LookupVisibility;
            this.LookupValueVisibility = row.LookupValueVisibility;
            this.ReportVisibility = row.ReportVisibility;
            this.DomainVisibility = row.DomainVisibility;
            this.ColumnLineageVisibility = row.ColumnLineageVisibility;
            this.Type = CustomFieldTypeEnum.StringToType(row.Type);
            this.Definition = row.Definition;
            this.IsClassificatorField = row.ClassificatorCf != 0;
            this.CustomFieldClassId = row.CustomFieldClassId;
            this.CustomFieldClassName = row.CustomFieldClassName;
            this.Format = row.Format;
            this.Pinned = row.Pinned;
            this.IsOverridingNormalField = row.IsOverridingNormalField;
        }

        /// <summary>
        /// Each flag is paired with the object kinds it covers; table, procedure and report flags
        /// match through SharedObjectTypeEnum groups, the rest match one kind exactly. The result
        /// is true when any pair matches, but with visibleIfSelectedOnly left true an unselected
        /// row always returns false: a row with KeyVisibility set returns false for Key unless it
        /// is selected or the caller passes false.
        /// </summary>
        public bool IsFieldVisible(SharedObjectTypeEnum.ObjectType? objectType, bool visibleIfSelectedOnly = true)
        {
            bool tableLikeVisibility = this.TableVisibility && SharedObjectTypeEnum.IsTableLikeObject(objectType);
            bool procedureLikeVisibility = this.ProcedureVisibility && SharedObjectTypeEnum.IsProcedureLikeObject(objectType);
            bool columnVisibility = this.ColumnVisibility && objectType == SharedObjectTypeEnum.ObjectType.Column;
            bool relationVisibility = this.RelationVisibility && objectType == SharedObjectTypeEnum.ObjectType.ChildRelation;
            // The documentation flag covers the Root object kind.
            bool documentationVisibility = this.DocumentationVisibility && objectType == SharedObjectTypeEnum.ObjectType.Root;
            bool termVisibility = this.TermVisibility && objectType == SharedObjectTypeEnum.ObjectType.Term;
            bool lookupVisibility = this.LookupVisibility && objectType == SharedObjectTypeEnum.ObjectType.Lookup;
            bool lookupValueVisibility = this.LookupValueVisibility && objectType == SharedObjectTypeEnum.ObjectType.LookupValue;
            bool reportVisibility = this.ReportVisibility && SharedObjectTypeEnum.IsReportLikeObject(objectType);
            // Domain visibility needs both the Domain kind and IsLinkableContainer to accept that
            // kind.
            bool domainVisibility = this.DomainVisibility && objectType == SharedObjectTypeEnum.ObjectType.Domain && SharedObjectTypeEnum.IsLinkableContainer(objectType);
            bool columnLineageVisibility = this.ColumnLineageVisibility && objectType == SharedObjectTypeEnum.ObjectType.ColumnLineage;

            // Key, trigger, parameter and area flags are checked inline here with the same
            // exact-kind rule as the locals above.
            if (!visibleIfSelectedOnly || this.IsSelected)
                return tableLikeVisibility || procedureLikeVisibility || columnVisibility || relationVisibility ||
                    (KeyVisibility && objectType == SharedObjectTypeEnum.ObjectType.Key) ||
                    (TriggerVisibility && objectType == SharedObjectTypeEnum.ObjectType.Trigger) ||
                    (ParameterVisibility && objectType == SharedObjectTypeEnum.ObjectType.Parameter) ||
                    (AreaVisibility && objectType == SharedObjectTypeEnum.ObjectType.Area) ||
                    documentationVisibility || lookupVisibility || lookupValueVisibility || termVisibility
                        || reportVisibility || domainVisibility || columnLineageVisibility;
            return false;
        }

        public override string ToString()
        {
            return this.Title;
        }

        /// <summary>
        /// Delegates to BaseCustomFieldDB, passing this row along with the value.
        /// </summary>
        public CustomFieldWithValue GetCustomFieldWithValue(string value)
        {
            return BaseCustomFieldDB.GetCustomFieldWithValue(this, value);
        }

        /// <summary>
        /// Normalizes a definition string according to Type: null or blank input comes back
        /// unchanged, tag types get a cleaned tag list, other definition types keep the input as
        /// is, and every other type yields null.
        /// </summary>
        public string CreateValidDefinition(string input)
        {
            if(string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            // Tag types are tested before the general definition check, so a tag type is
            // normalized even if it also counts as a definition type.
            if(this is CustomFieldRow row)
            {
                if(row.IsTagType)
                {
                    // Each comma-separated piece is trimmed, lowercased, passed through
                    // EnsureOnlyOneSpace and has spaces turned into underscores, then repeats are
                    // dropped: pieces "ETL", " Sales " and "etl" trim and lowercase to "etl",
                    // "sales", "etl", and Distinct keeps only the first "etl".
                    return string.Join(',', input.Split(',')
                        .Select(x => x.Trim().ToLower().EnsureOnlyOneSpace().Replace(' ', '_'))
                        .Distinct());
                }
                else if(row.IsDefinitionType)
                {
                    return input;
                }
            }

            // Non-blank input for a type that is neither a tag nor a definition type gets null.
            return null;
        }
    }
}
