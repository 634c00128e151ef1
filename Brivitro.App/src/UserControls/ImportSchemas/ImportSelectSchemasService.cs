/*
 * Builds the flat list of tree nodes used to pick which schemas and object types an import covers,
 * and provides helpers that read import filter rules and let the user choose ignored objects to
 * import again. LoadObjectTreeDataSource walks each ImportSchema, adds one node per object type
 * that has a filter type, then adds the schema node; type nodes point to their schema through
 * ParentIdForTree. The selection it computes is written back onto the ImportSchema and
 * ImportSchemaType objects, so the caller's lists change. SelectIgnoredObjectsToReimport loads a
 * database's ignored objects, shows a modal picker, and returns the chosen objects, the earlier
 * pre-selection, or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Classes;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Enums;
using Brivitro.App.Forms;
using Brivitro.App.Forms.IgnoredObjects;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.ObjectsTree;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Models.Synchronization;
using Brivitro.Model.Data.IgnoredObjects;
using Brivitro.Model.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Helpers;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.UserControls.ImportSchemas
{
    public class ImportSelectSchemasService
    {
        public static IEnumerable<ObjectsTreeElement> LoadObjectTreeDataSource(List<ImportSchema> importSchemas, bool isNewImport,
            bool isCopyConnection, IDatabaseSupport databaseSupport)
        {
            // If either argument is null, an empty list is returned rather than null.
            List<ObjectsTreeElement> dataSource = new List<ObjectsTreeElement>();
            if (importSchemas == null || databaseSupport == null)
            {
                return dataSource;
            }

            foreach (var importSchema in importSchemas)
            {
                // A new import that is not copying a connection selects every schema; in any other
                // case the stored flag is kept. For example, isNewImport true and isCopyConnection
                // false gives true whatever IsSelected held.
                bool isSchemaSelected = (isNewImport && !isCopyConnection) || importSchema.IsSelected;
                importSchema.IsSelected = isSchemaSelected;
                // The node is built before its types are visited, so its Checked value is
                // provisional until it is reassigned after the loop.
                var schemaNode = CreateSchemaNode(importSchema, databaseSupport.CanShowObjectCounter, databaseSupport.CanFilterBySchema);
                var filterObjectTypes = importSchema.ImportSchemaTypes;
                bool isAnyTypeSelected = false;
                foreach (var filterObjectType in filterObjectTypes)
                {
                    ObjectsTreeElement filterObjectTypeNode = null;
                    // Types with no filter type get no node, but CreateSchemaNode still includes
                    // them in its count check and sum.
                    if (filterObjectType.FilterObjectType != null)
                    {
                        filterObjectTypeNode = CreateImportFilterObjectTypeNode(importSchema, isNewImport, isCopyConnection, isSchemaSelected, filterObjectType, databaseSupport, ref isAnyTypeSelected);
                        // Type nodes are added to the list ahead of their schema node.
                        dataSource.Add(filterObjectTypeNode);
                    }
                }
                // The final state is stored on both the model and the node: checked if the schema
                // was selected or any of its types ended up selected.
                importSchema.IsSelected = schemaNode.Checked = isSchemaSelected | isAnyTypeSelected;

                dataSource.Add(schemaNode);
            }

            return dataSource;
        }

        private static ObjectsTreeElement CreateImportFilterObjectTypeNode(
            ImportSchema schema,
            bool isNewImport,
            bool isCopyConnection,
            bool selectSchema,
            ImportSchemaType filterObjectType,
            IDatabaseSupport databaseSupport,
            ref bool isAnyTypeSelected)
        {
            // An unselected schema clears all of its types, unless this is a new import that is
            // not copying a connection, which selects every type.
            bool shouldBeObjectTypeSelected = (isNewImport && !isCopyConnection) || (selectSchema && filterObjectType.IsSelected);
            filterObjectType.IsSelected = shouldBeObjectTypeSelected;
            // The flag is passed by ref and only ever raised here; the caller resets it to false
            // for each schema.
            isAnyTypeSelected = isAnyTypeSelected || shouldBeObjectTypeSelected;
            var filterName = FilterObjectTypeEnum.GetDisplayNamePlural(filterObjectType.FilterObjectType.Value);
            // The count is appended only if the database can show counters, this filter type is
            // not excluded from counting, and Count has a value. With a Count of 12, a plural name
            // X becomes "X (12)".
            var filterNameWithCount = databaseSupport.CanShowObjectCounter &&
                                      !databaseSupport.GetFilterTypesNotSupportedForCount().Contains(filterObjectType.FilterObjectType.Value) &&
                                      filterObjectType.Count != null
                                          ? $"{filterName} ({filterObjectType.Count})"
                                          : filterName;
            // The icon comes from the first object type mapped to this filter type; FirstOrDefault
            // yields the default value when none is mapped.
            var firstObjectType = FilterObjectTypeEnum.GetObjectTypesForFilterType(filterObjectType.FilterObjectType.Value).FirstOrDefault();
            // A registered type's UI image is preferred; when it is missing or null, IconsSupport
            // supplies the icon.
            var icon = (ObjectTypesStrategy.ObjectTypes.ContainsKey(firstObjectType) ? ObjectTypeHelper.GetUISupport(firstObjectType)?.ObjectTypeImage : null)
                ?? IconsSupport.GetObjectIcon(firstObjectType);

            return new ObjectsTreeElement()
            { 
                Title = filterNameWithCount,
                IdForTree = $"{filterObjectType.Id}",
                ParentIdForTree = $"{schema.Id}",
                Checked = filterObjectType.IsSelected,
                LinkObject = filterObjectType,
                Image = icon
            };
        }

        private static ObjectsTreeElement CreateSchemaNode(ImportSchema schema, bool canShowObjectCounter, bool canFilterBySchema)
        {
            // A total appears only when every type of the schema has a count. For example, counts
            // 3 and 5 give "Name (8)", while a single null count leaves the plain name.
            var schemaName = canShowObjectCounter && canFilterBySchema && schema.ImportSchemaTypes.All(x=>x.Count != null)
                ? $"{schema.SchemaDisplayName} ({schema.ImportSchemaTypes.Sum(x => x.Count)})" 
                : schema.SchemaDisplayName;

            return new ObjectsTreeElement()
            {
                Title = schemaName,
                IdForTree = $"{schema.Id}",
                Checked = schema.IsSelected,
                LinkObject = schema,
                Image = GetSchemaIcon(schema)
            };
        }

        public static bool IsFilterTypeOfServerInIncludeFilters(ImportSchemaType filterObjectType, FilterRulesCollection filters)
        {
            if (filters == null)
            {
                return false;
            }
            // Matches only Include rules from database import filters that have a blank schema and
            // name and exactly this filter type. A null Rules gives null, which == true turns into
            // false.
            return filters.Rules?.Any(x => x.RuleType == FilterRuleType.Include && x.RuleSource == FilterRuleSource.DatabaseImportFilters && 
                string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(x.Name) && 
                x.ObjectType == filterObjectType.FilterObjectType) == true;
        }

        public static bool ShouldImportEverything(FilterRulesCollection filters)
        {
            // When there are no filters or no rules at all, everything is imported.
            if (filters == null || filters.Rules?.Any() != true)
            {
                return true;
            }
            else
            {
                // Also true when no rule comes from database import filters, or when every such
                // rule is an Include of type All with a blank schema and name. Adding any narrower
                // rule from that source makes the result false.
                if (filters.Rules?.Any(x => x.RuleSource == FilterRuleSource.DatabaseImportFilters) != true ||
                    filters.Rules.Where(x => x.RuleSource == FilterRuleSource.DatabaseImportFilters)
                        .All(x => x.RuleType == FilterRuleType.Include &&
                                  x.ObjectType == FilterObjectTypeEnum.FilterObjectType.All &&
                                  string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(x.Name)))
                {
                    return true;
                }
            }

            return false;
        }

        #region private methods

        private static Image GetSchemaIcon(ImportSchema importSchema)
        {
            // A null schema gives a null switch value, so it falls to the default icon.
            switch (importSchema?.SchemaImportObjectType)
            {
                case SchemaImportObjectType.Default:
                    return Resources.Resources.schema_16;
                case SchemaImportObjectType.Documentation:
                    return Resources.Resources.documentation_16;
                case SchemaImportObjectType.DataLakeInputDocumentation:
                    return Resources.Resources.schema_16;
                default:
                    return Resources.Resources.schema_16;
            }
        }
        #endregion

        #region ignored objects methods

        /// <summary>
        /// Returns null when there is no database id, when the database has no ignored objects, or
        /// when the dialog is cancelled with nothing pre-selected.
        /// </summary>
        public static IEnumerable<IgnoredObjectsExtended> SelectIgnoredObjectsToReimport(int? databaseId,
            List<IgnoredObjectsExtended> objectsToPreSelect, Form parentForm)
        {
            if(databaseId == null)
            {
                return null;
            }

            CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true, null);
            // ToList runs the projected query while the wait form is showing; the wait form is
            // hidden afterwards.
            var ignoredObjects =
                StaticData.UnitOfWork.IgnoredObjects.Query()
                    .Where(x => x.DatabaseId == databaseId.Value)
                    .ProjectTo<IgnoredObjectsExtended>(StaticData.MapperConfiguration)?.ToList();
            CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false, null);

            if (ignoredObjects?.Any() != true)
            {
                GeneralMessageBoxesHandling.Show("No ignored objects for this documentation.",
                    string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            // Icons are assigned before the form is built, so the picker can display them.
            ignoredObjects.ForEach(x => SetIgnoredObjectsExtendedIcon(x));

            // The id sequence is lazy and is enumerated again each time it is used.
            IEnumerable<int> ignoredObjectsToPreSelect = objectsToPreSelect?.Select(x => x.IgnoredObjectId);
            SelectIgnoredObjectsToReimportForm selectIgnoredObjectsToReimportForm =
                new SelectIgnoredObjectsToReimportForm(ignoredObjects)
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
            selectIgnoredObjectsToReimportForm.PreSelectObjects(ignoredObjectsToPreSelect);
            selectIgnoredObjectsToReimportForm.ShowDialog(parentForm);

            // Any result other than OK keeps the earlier pre-selection, limited to objects that
            // are still ignored in the freshly loaded list.
            if (selectIgnoredObjectsToReimportForm.DialogResult != DialogResult.OK)
            {
                if (ignoredObjectsToPreSelect?.Any() == true)
                {
                    return ignoredObjects.Where(x => ignoredObjectsToPreSelect.Contains(x.IgnoredObjectId));
                }

                return null;
            }

            // After OK, whatever the form reports as selected is returned as is.
            return selectIgnoredObjectsToReimportForm.GetSelectedIgnoredObjects();
        }

        private static void SetIgnoredObjectsExtendedIcon(IgnoredObjectsExtended ignoredObjectsExtended)
        {
            if (ignoredObjectsExtended == null)
            {
                return;
            }

            ignoredObjectsExtended.Icon =
                IconsSupport.GetObjectIcon(ignoredObjectsExtended.ObjectType);
        }

        #endregion
    }
}
