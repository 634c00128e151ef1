/*
 * Works with the connection details of linked sources: it reads host, port, database name and type
 * from connection strings or JSON, matches them to documented databases, strips credential-like
 * properties, and supplies 16x16 database icons for grids, lookups and combo boxes. The parsing
 * helpers feed FindSourceDatabase and GetConnectionDetailsFromConnectionStringExtended, and both
 * use the shared key-name arrays below. The other methods build linked-source lists, object-tree
 * elements and duplicate-free row lists from the navigation controller and StaticData.UnitOfWork.
 * The grid and editor event handlers send any exception to GeneralExceptionHandling instead of
 * letting it escape the UI event.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Extensions;
using DevExpress.XtraSpellChecker.Parser;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Brivitro.App;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.ObjectsTree;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Shared.Enums;
using ConnectionDetails = Brivitro.Model.Data.DataLineage.ConnectionDetails;

namespace Brivitro.App.Helpers.LinkedSources
{
    public static class LinkedSourcesHelper
    {
        //All of the properties mentioned below are for ADO.NET, OLE DB and ODBC connection strings
        private static readonly string[] dbNameProperties = new[]
{          
            "name",
            "database",
            "dbName",
            "database_name",
            "databaseName",
            "Initial Catalog",
            "InitialCatalog",
            "location",
            "db"
        };
        /// <summary>
        /// Host keys. GetValueFromOptions matches them case-sensitively and tries them in array
        /// order. FindProperty matches them without regard to case, and there the row order
        /// decides.
        /// </summary>
        private static readonly string[] hostProperties = new[]
{
            "host",
            "hostname",
            "server",
            "Data Source",
            "DataSource"
        };
        private static readonly string[] dbTypeProperties = new[]
{
            "type",
            "dbms"
        };
        private static readonly string[] portProperties = new[]
{
            "port"
        };
        /// <summary>
        /// A host value may carry its port after either separator, as in "db1:5432" or
        /// "srv01,1433". GetHostAndPortValue and both FindSourceDatabase overloads split on these
        /// characters.
        /// </summary>
        private static readonly char[] portSeparators = new[]
{
            ':',
            ','
        };

        public static void DocumentationsPopupView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Only the ObjectType column gets an icon. Every other cell keeps the grid's
                // default drawing.
                if (e?.Column?.FieldName != "ObjectType")
                {
                    return;
                }

                if (!(sender is GridView gridView))
                {
                    return;
                }

                if (!(gridView.GetRow(e.RowHandle) is IClassType row))
                {
                    return;
                }

                // Rows with no type or class are left to default drawing, because no database icon
                // can be picked without both.
                if (string.IsNullOrEmpty(row?.Type) || string.IsNullOrWhiteSpace(row?.Class))
                {
                    return;
                }

                var img = IconsSupport.GetDatabaseIconByName16(SharedDatabaseTypeEnum.StringToType(row?.Type), SharedObjectTypeEnum.StringToType(row?.Class));
                var imgRect = e.Bounds.GetCenterRect(new Size(16, 16));
                e.Cache.DrawImage(img, imgRect);
                // Setting Handled stops the grid from painting its own content over the centered
                // icon.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
        }

        public static void LinkedSourcePopupView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (e?.Column?.FieldName != "ObjectType")
                {
                    return;
                }

                if (!(sender is GridView gridView))
                {
                    return;
                }

                // Only LinkedSourceItemForMetadata rows are drawn here. Other row types fall
                // through to the grid's default drawing.
                if (!(gridView.GetRow(e.RowHandle) is LinkedSourceItemForMetadata row))
                {
                    return;
                }

                var img = GetLinkedSourceDbImage(row);

                // GridViewHelpers puts the icon next to the cell text, so the text stays visible,
                // unlike the icon-only drawing in the documentations handler.
                GridViewHelpers.AddImgToTextCell(e, img, 16, 16, 2);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
        }

        public static Bitmap GetLinkedSourceDbImage(LinkedSourceItemForMetadata item)
        {
            // A null item returns null, so the cell gets no image. The two object overloads below
            // instead pass nulls on and get the default icon.
            if (item == null)
            {
                return null;
            }
            return GetLinkedSourceDbImage(item.LinkedSourceDatabaseType, item.LinkedSourceDatabaseClass);
        }

        public static Bitmap GetLinkedSourceDbImage(LinkedSourceObject linkedSourceObject)
        {
            return GetLinkedSourceDbImage(linkedSourceObject?.SourceDatabaseType, linkedSourceObject?.SourceDatabaseClass);
        }

        public static Bitmap GetLinkedSourceDbImage(LinkedSourceObjectForMenuObject linkedSourceObject)
        {
            return GetLinkedSourceDbImage(linkedSourceObject?.SourceDatabaseType, linkedSourceObject?.SourceDatabaseClass);
        }

        public static Bitmap GetLinkedSourceDbImage(string dbType, string dbClass)
        {
            // If either the type or the class is blank, the generic linked-source icon is used, so
            // callers always get an image back.
            if (string.IsNullOrWhiteSpace(dbType) || string.IsNullOrWhiteSpace(dbClass))
            {
                return Brivitro.Resources.Resources.linked_source_default_db_16;
            }
            return (Bitmap)IconsSupport.GetDatabaseIconByName16(
                Shared.Enums.SharedDatabaseTypeEnum.StringToType(dbType),
                Shared.Enums.SharedObjectTypeEnum.StringToType(dbClass)
                );
        }

        /// <summary>
        /// Changes the given row in place and returns the same instance. A null row, or one without
        /// ConnectionDetails, passes through unchanged.
        /// </summary>
        public static LinkedSourceRow RemoveSensitiveData(LinkedSourceRow linkedSource)
        {
            // Words are matched as substrings of the lower-cased property name. "Password",
            // "UserId" and "AuthType" are all removed, and so is "PrimaryKeyName", because it
            // contains "key".
            var sensitiveWords = new HashSet<string>
            {
                "account",
                "user",
                "login",
                "password",
                "auth",
                "token",
                "key",
                "encryptedcredential"
            };

            // These phrases cancel a match. "Storage Account Name" contains "account" but also
            // "storage account", so it is kept.
            var safeSensitiveWordsContexts = new HashSet<string>
            {
                "storage account"
            };

            if (linkedSource?.ConnectionDetails != null)
            {
                linkedSource.ConnectionDetails = linkedSource.ConnectionDetails
                    .Where(a => !IsSensitiveProperty(a.Property, sensitiveWords, safeSensitiveWordsContexts))
                    .ToList();
            }

            return linkedSource;
        }

        private static bool IsSensitiveProperty(
            string property,
            HashSet<string> sensitiveWords,
            HashSet<string> safeSensitiveWordsContexts)
        {
            // A property with no name is never treated as sensitive, so its row is kept.
            if (property == null)
                return false;

            var lowercasedProperty = property.ToLower(); 

            return sensitiveWords.Any(w => lowercasedProperty.Contains(w)) 
                && !safeSensitiveWordsContexts.Any(w => lowercasedProperty.Contains(w));
        }

        public static void DatabaseGridLookupEdit_UpdateImageOnClosedPopup(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            try
            {
                if (!(sender is DevExpress.XtraEditors.GridLookUpEdit grid))
                    return;

                // When the chosen value is not a DocumentationForMenuObject, documentation is null
                // and the context image is cleared.
                var documentation = grid?.EditValue as DocumentationForMenuObject;

                UpdateContextImage(grid, documentation);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
        }

        public static void UpdateContextImage(DevExpress.XtraEditors.GridLookUpEdit gridLookUpEdit, DocumentationForMenuObject documentation)
        {
            if (gridLookUpEdit == null)
                return;
            gridLookUpEdit.Properties.ContextImageOptions.Image = GetCurrentDbImage(documentation);
        }

        public static Image GetCurrentDbImage(IDocumentationMenuObject documentation)
        {
            if (documentation == null)
                return null;
            // DatabaseClass is turned into its string form and parsed back into an object type, so
            // both icon lookups get string-derived enum values.
            return IconsSupport.GetDatabaseIconByName16(
                SharedDatabaseTypeEnum.StringToType(documentation.Type),
                SharedObjectTypeEnum.StringToType(DatabaseClassEnumExtensions.ClassToString(documentation.DatabaseClass)));
        }

        public static void UpdateContextImage(DevExpress.XtraEditors.GridLookUpEdit gridLookUpEdit, LinkedSourceItemForMetadata linkedSource)
        {
            if (gridLookUpEdit == null)
                return;
            gridLookUpEdit.Properties.ContextImageOptions.Image = GetLinkedSourceDbImage(linkedSource);
        }

        public static void SetSqlDialectNullValuePrompt(DevExpress.XtraEditors.ImageComboBoxEdit sqlDialectImageComboBoxEdit, string sqlDialect)
        {
            if (sqlDialectImageComboBoxEdit == null)
                return;
            // The prompt appears while the combo box is empty and shows the dialect that would be
            // inherited. The raw dialect string is parsed first.
            sqlDialectImageComboBoxEdit.Properties.NullValuePrompt = SqlDialectHelper.InheritedSqlDialectText(
                SqlDialectHelper.TryParseSqlDialect(sqlDialect)
            );
        }

        public static List<LinkedSourceItemForMetadata> GetLinkedSourcesForMenu(INavigationDataLayerController navigationDataLayerController)
        {
            // Keeps only menu objects that really are linked sources, then drops any whose wrapped
            // item has no DatabaseId. Those could not be placed under a database in the object
            // tree.
            return navigationDataLayerController
                .GetMenuObjects(SharedObjectTypeEnum.ObjectType.LinkedSource)
                .Where(x => x.Value is LinkedSourceObjectForMenuObject)
                .Select(x => new LinkedSourceItemForMetadata(x.Value as LinkedSourceObjectForMenuObject))
                .Where(x => x.DatabaseId != null)
                .ToList();
        }

        public static List<ObjectsTreeElement> GetLinkedSourcesAsObjectsTreeElements(INavigationDataLayerController navigationDataLayerController)
        {
            var linkedSources = GetLinkedSourcesForMenu(navigationDataLayerController);
            var result = new List<ObjectsTreeElement>();

            // Each linked source becomes a child node whose tree id is prefixed "ls-". Its parent
            // id is "d-" plus its database id, so linked source 5 in database 3 gets "ls-5" under
            // "d-3".
            foreach (var linkedSource in linkedSources)
            {
                if (!(linkedSource.LinkedSourceId is int linkedSourceId) || linkedSource.DatabaseId == null)
                    continue;

                var linkedSourceImage = GetLinkedSourceDbImage(linkedSource);

                result.Add(new ObjectsTreeElement
                {
                    Id = linkedSourceId,
                    IdForTree = $"ls-{linkedSourceId}",
                    ParentIdForTree = $"d-{linkedSource.DatabaseId.Value}",
                    Title = linkedSource.DisplayName,
                    LinkObject = linkedSource
                });
            }

            // One parent node is made per distinct database id, titled from the first linked
            // source in that group. Its "d-" id matches the ParentIdForTree values set above.
            var databases = linkedSources
                .GroupBy(x => x.DatabaseId)
                .Where(group => group.Key.HasValue)
                .Select(group => new ObjectsTreeElement
                {
                    Id = group.Key.Value,
                    IdForTree = $"d-{group.Key.Value}",
                    Title = group.First().DatabaseTitle,
                })
                .ToList();

            result.AddRange(databases);

            // Database and linked-source nodes share one list sorted by title. The tree relies on
            // the prefixed ids, not on list order, for nesting.
            result.Sort((x, y) => x.Title.CompareTo(y.Title));

            return result;
        }

        public static void UpdateLinkedSourceTreeNode(DocumentationForMenuObject documentation, INavigationController navigationController, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            var node = navigationController.FindObjectNode(objectId, objectType);
            var dbTreeNode = node?.ToDBTreeNode() as MenuObjectDBTreeNode;
            // Only a menu-object node that holds a linked source is updated. Any other node, or no
            // node, is a no-op.
            if (dbTreeNode != null)
            {
                if (dbTreeNode.MenuObject is LinkedSourceObjectForMenuObject linkedSource)
                {
                    // A null documentation clears all four source-database fields, and the node is
                    // then refreshed to show the cleared state.
                    linkedSource.SourceDatabaseClass = documentation?.Class;
                    linkedSource.SourceDatabaseId = documentation?.Id;
                    linkedSource.SourceDatabaseTitle = documentation?.Title;
                    linkedSource.SourceDatabaseType = documentation?.Type;
                    node.Refresh();
                }
            }
        }

        public static ConnectionDetails GetConnectionDetailsFromConnectionString(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }

            // Reads just these two exact keys. A missing key gives an empty string, not null,
            // because GetValue returns string.Empty.
            string host = GetValue(connectionString, "Data Source=");
            string database = GetValue(connectionString, "Initial Catalog=");
            return new ConnectionDetails
            {
                DatabaseName = database,
                Host = host,
            };
        }

        public static ConnectionDetails GetConnectionDetailsFromConnectionStringExtended(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }

            // For "Data Source=srv01,1433;Initial Catalog=Sales", no "host=", "hostname=" or
            // "server=" text appears, so "Data Source=" gives "srv01,1433". That is split into
            // host "srv01" and port "1433", and "Initial Catalog=" gives "Sales".
            var (host, port) = GetHostAndPortValue(GetValueFromOptions(connectionString, hostProperties));
            var databaseName = GetValueFromOptions(connectionString, dbNameProperties);
            var databaseType = GetValueFromOptions(connectionString, dbTypeProperties);

            // A port embedded in the host value wins. The separate "port=" key is read only when
            // the host has no port part.
            return new ConnectionDetails
            {
                DatabaseName = databaseName,
                Host = host,
                Port = port ?? GetValueFromOptions(connectionString, portProperties),
                DatabaseType = databaseType
            };
        }

        private static string GetValueFromOptions(string connectionString, string[] options)
        {
            // The first option in array order whose "key=" text occurs with a non-empty value
            // wins. The match is case-sensitive, so "Server=" does not match "server=". No hit
            // gives null.
            foreach (var option in options)
            {
                var value = GetValue(connectionString, $"{option}=");
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            return null;
        }

        private static (string host, string port) GetHostAndPortValue(string hostWithPort)
        {
            if (string.IsNullOrEmpty(hostWithPort))
            {
                return (null, null);
            }

            // RemoveEmptyEntries drops empty pieces, so ",1433" splits into a single piece. It
            // then falls through and returns the whole trimmed text ",1433" as the host, with no
            // port.
            var hostAndPort = hostWithPort.Split(portSeparators, StringSplitOptions.RemoveEmptyEntries);
            if (hostAndPort.Length > 1)
            {
                // Only the first two pieces are used. "a:b:c" gives host "a" and port "b".
                return (hostAndPort[0].Trim(), hostAndPort[1].Trim());
            }
            return (hostWithPort.Trim(), null);
        }

        public static ConnectionDetails GetConnectionDetailsFromJObject(JObject json, string databaseKey, string hostKey)
        {
            // Both keys must exist in the object, or null is returned, even if one of them is
            // present.
            if (json.TryGetValue(databaseKey, out JToken dbName) && json.TryGetValue(hostKey, out JToken host))
            {
                return new ConnectionDetails
                {
                    DatabaseName = dbName?.ToString(),
                    Host = host?.ToString()
                };
            }
            return null;
        }

        public static string GetValue(string input, string prefix)
        {
            if (string.IsNullOrEmpty(input) || string.IsNullOrEmpty(prefix))
            {
                return string.Empty;
            }
            
            // This is a case-sensitive search for the first place the prefix occurs anywhere in
            // the input, which can be inside a longer key.
            int prefixIndex = input.IndexOf(prefix);
            
            if (prefixIndex < 0)
            {
                return string.Empty;
            }

            int valueStart = prefixIndex + prefix.Length;
            // The value runs to the next ';' or to the end of the input. For input "Data
            // Source=srv;Initial Catalog=Sales" and prefix "Initial Catalog=", no ';' follows, so
            // the result is "Sales".
            int valueEnd = input.IndexOf(';', valueStart);

            if (valueEnd == -1)
            {
                valueEnd = input.Length;
            }

            return input.Substring(valueStart, valueEnd - valueStart);
        }

        public static IList<IConnectionDetailRow> GetPropertiesOfDataSource(string connectionString)
        {
            // A BindingList is returned so that the rows can be bound straight to an editable
            // grid. Null or empty input gives an empty list.
            var result = new BindingList<IConnectionDetailRow>();

            if (string.IsNullOrEmpty(connectionString))
                return result;
            
            // Pairs are split on every ';' and at the first '=' with no quoting rules, so a value
            // that itself contains '=' (for example a base64 value ending in "==") is kept whole;
            // segments without '=' are skipped.
            var keyValuePairs = connectionString.Split(';');
    
            foreach (var keyValuePair in keyValuePairs)
            {
                var parts = keyValuePair.Split(new[] { '=' }, 2);
        
                if (parts.Length == 2)
                {
                    var key = parts[0].Trim();
                    var value = parts[1].Trim();
                    result.Add(new ConnectionDetailRow
                    {
                        Property = key,
                        Value = value
                    });
                }
            }

            return result;
        }

        public static IList<IConnectionDetailRow> GetConnectionDetails(string connectionDetails)
        {
            try
            {
                if (string.IsNullOrEmpty(connectionDetails))
                    return new List<IConnectionDetailRow>();
                
                // Text whose first non-space character is '{' is read as JSON rows. Anything else
                // is parsed as key=value pairs, and any parse exception gives an empty list.
                if (connectionDetails.Trim().StartsWith("{"))
                    return ConnectionDetailRowBase.FromJson(connectionDetails).ToList();
                    
                return GetPropertiesOfDataSource(connectionDetails);
            }
            catch
            {
                return new List<IConnectionDetailRow>();
            }
        }

        public static int? FindSourceDatabase(LinkedSourceRow linkedSourceRow)
        {
            try
            {
                // Both a database-name row and a host row are required, so a missing one returns
                // null before any database lookup. FindProperty matches names without regard to
                // case.
                var dbNameProperty = FindProperty(linkedSourceRow, dbNameProperties);
                if (dbNameProperty == null)
                    return default;
                var hostProperty = FindProperty(linkedSourceRow, hostProperties);
                if (hostProperty == null)
                    return default;

                // CleanValue removes whitespace and surrounding quotes before splitting, so
                // "\"srv01,1433\"" gives host "srv01" and port "1433".
                var hostWithPort = CleanValue(hostProperty.Value)
                    .Split(portSeparators, StringSplitOptions.RemoveEmptyEntries);

                var hostName = hostWithPort.Any() ? hostWithPort[0] : string.Empty;

                // Candidate databases are matched by name and host first. The type and port
                // filters below only narrow this set and never add to it.
                IEnumerable<DocumentationObject> databaseData = StaticData.UnitOfWork.Database.GetDataByName(CleanValue(dbNameProperty.Value), hostName);
                if (!databaseData.Any())
                    return default;
                // The type filter is applied only when a non-empty type or dbms row exists. Its
                // value is compared as stored, without CleanValue, and case is ignored.
                databaseData = FilterByPropertyIfPossible(linkedSourceRow, databaseData, dbTypeProperties, x => x.Type);
                // A port embedded in the host value takes precedence over a separate port
                // property. Both port filters compare against the documentation's Port field.
                if (hostWithPort.Length > 1)
                {
                    databaseData = FilterByValue(databaseData, hostWithPort[1], x => x.Port?.ToString());
                }
                else
                {
                    databaseData = FilterByPropertyIfPossible(linkedSourceRow, databaseData, portProperties, x => x.Port?.ToString());
                }

                // When the filters remove every candidate, the result is null. Otherwise it is the
                // id of the first database that remains.
                return databaseData.FirstOrDefault()?.Id;
            }
            catch
            {
                return default;
            }
        }

        public static int? FindSourceDatabase(ConnectionDetails connectionDetails)
        {
            try
            {
                // Unlike the row overload, this one applies no type or port filter. The port part
                // of the host is dropped, and the first database matching name and host is
                // returned.
                if (connectionDetails?.DatabaseName == null || connectionDetails?.Host == null)
                    return default;
                var hostWithPort = CleanValue(connectionDetails.Host)
                    .Split(portSeparators, StringSplitOptions.RemoveEmptyEntries);
                var hostName = hostWithPort.Any() ? hostWithPort[0] : string.Empty;
                var databaseData = StaticData.UnitOfWork.Database.GetDataByName(CleanValue(connectionDetails.DatabaseName), hostName);
                if (!databaseData.Any())
                    return default;
                return databaseData.FirstOrDefault()?.Id;
            }
            catch
            {
                return default;
            }
        }

        private static IEnumerable<DocumentationObject> FilterByPropertyIfPossible(LinkedSourceRow linkedSourceRow, IEnumerable<DocumentationObject> databaseData, string[] filterProperties, Func<DocumentationObject, string> field)
        {
            var typeProperty = FindProperty(linkedSourceRow, filterProperties);
            // When the property is missing or empty, the set is returned unfiltered, so missing
            // metadata never removes candidates.
            if (!string.IsNullOrEmpty(typeProperty?.Value))
            {
                databaseData = FilterByValue(databaseData, typeProperty.Value, field);
            }

            return databaseData;
        }

        private static IEnumerable<DocumentationObject> FilterByValue(IEnumerable<DocumentationObject> databaseData, string value, Func<DocumentationObject, string> field)
        {
            // The comparison is ordinal and ignores case. A null field value never equals a
            // non-null filter value, so such databases are dropped.
            return databaseData.Where(x => string.Equals(field(x), value, StringComparison.OrdinalIgnoreCase));
        }

        private static IConnectionDetailRow FindProperty(LinkedSourceRow linkedSourceRow, string[] propertyNames)
        {
            // Among rows whose name matches any entry, ignoring case, the first row in
            // ConnectionDetails order is returned. The order of the names array does not decide
            // here.
            var rows = linkedSourceRow?.ConnectionDetails?.Where(x => propertyNames.Any(y => string.Equals(x.Property, y, StringComparison.OrdinalIgnoreCase)));
            return rows?.FirstOrDefault();
        }

        private static string CleanValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Whitespace is trimmed first and then quotes. A value like " \"db\" " becomes "db",
            // but spaces inside the quotes are kept.
            return value.Trim().Trim('"');
        }

        public static void PrepareSourceDatabaseEdit(
            DevExpress.XtraEditors.ImageComboBoxEdit edit,
            int? selectedDocumentationId = null,
            SharedObjectTypeEnum.ObjectType documentationType = SharedObjectTypeEnum.ObjectType.Database)
        {
            // Database, Glossary and Domain documentations are loaded from their own repositories
            // and brought to the common menu-object interface.
            var documentations = documentationType == SharedObjectTypeEnum.ObjectType.Database
                ? StaticData.UnitOfWork.Database.GetDatabaseDocumentationsForMenu().Cast<IDocumentationMenuObject>()
                : documentationType == SharedObjectTypeEnum.ObjectType.Glossary
                    ? StaticData.UnitOfWork.Glossary.GetDataForMenu().Cast<IDocumentationMenuObject>()
                    : documentationType == SharedObjectTypeEnum.ObjectType.Domain
                        ? StaticData.UnitOfWork.Domain.GetAllDomainsForMenu().Cast<IDocumentationMenuObject>()
                        : null;

            PrepareSourceDatabaseEdit(edit.Properties, documentations);

            // Selection is by documentation id. An id that matches nothing, or a null id, leaves
            // the editor empty.
            if (selectedDocumentationId != null)
            {
                edit.EditValue = documentations.FirstOrDefault(x => x.Id == selectedDocumentationId.Value);
            }
            else
            {
                edit.EditValue = null;
            }
        }

        public static void PrepareSourceDatabaseEdit(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox edit, IEnumerable<IDocumentationMenuObject> documentations, bool addEmptyItem = true)
        {
            edit.Items.Clear();

            var images = new DevExpress.Utils.ImageCollection();
            // The images are added in the same order as the items below, so item i uses image
            // index i. The sequence must therefore give the same order each time it is enumerated.
            foreach (var documentation in documentations)
            {
                images.AddImage(GetCurrentDbImage(documentation));
            }

            var comboItems = documentations.Select((x, i) => new DevExpress.XtraEditors.Controls.ImageComboBoxItem(x.Title, x, i)).ToArray();

            // The blank item uses image index -1, so it shows no icon, and its null value clears
            // the selection.
            if (addEmptyItem)
                edit.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(" ", null, -1));
            edit.Items.AddRange(comboItems);
            // The drop-down shows at most 10 rows. Four documentations plus the blank item give 5
            // rows, while twenty give 10.
            edit.DropDownRows = System.Math.Min(10, documentations.Count() + (addEmptyItem ? 1 : 0));
            edit.SmallImages = images;
        }

        public static List<int> GetDocumentationsIds(List<DocumentationObject> documentations, ConnectionDetails connectionDetails)
        {
            if (connectionDetails == null)
            {
                return new List<int>();
            }

            // Both host and database name must match, ignoring case with invariant culture.
            // Documentations with a null host or name never match, and one DatabaseId is returned
            // per matching documentation.
            return documentations
                .Where(db =>
                    db.Host != null && db.Host.Equals(connectionDetails.Host, StringComparison.InvariantCultureIgnoreCase)
                    && db.Name != null && db.Name.Equals(connectionDetails.DatabaseName, StringComparison.InvariantCultureIgnoreCase)
                ).Select(doc => doc.DatabaseId)
                .ToList();
        }

        public static List<int> GetDocumentationsIds(List<DocumentationObject> documentations, ICloudStorageConnectionDetails connectionDetails)
        {
            if (connectionDetails == null)
            {
                return new List<int>();
            }

            // Cloud storage details carry only a host, so documentations are matched on host
            // alone.
            return documentations
                .Where(db =>
                    db.Host != null && db.Host.Equals(connectionDetails.Host, StringComparison.InvariantCultureIgnoreCase)
                ).Select(doc => doc.DatabaseId)
                .ToList();
        }

        public static List<Model.Data.Tables.Tables.TableObject> GetTablesForLinkedSourceId(
            int? linkedSourceId,
            IUnitOfWork unitOfWork = null)
        {
            var linkedSources = new List<Model.Data.Tables.Tables.TableObject>();
            // A null id returns an empty list without querying. Otherwise the supplied unit of
            // work is used, falling back to StaticData.UnitOfWork.
            if (!linkedSourceId.HasValue)
                return linkedSources;
            if (unitOfWork != null)
                linkedSources.AddRange(unitOfWork.Table.GetObjectsByLinkedSourceId(linkedSourceId.Value));
            else
                linkedSources.AddRange(StaticData.UnitOfWork.Table.GetObjectsByLinkedSourceId(linkedSourceId.Value));
            return linkedSources;
        }
        public static List<DocumentationObject> GetDatabasesForLinkedSourceId(
            int? linkedSourceId,
            IUnitOfWork unitOfWork = null)
        {
            var linkedSources = new List<DocumentationObject>();
            // This follows the same null-id and unit-of-work rules as GetTablesForLinkedSourceId,
            // but queries databases instead of tables.
            if (!linkedSourceId.HasValue)
                return linkedSources;
            if (unitOfWork != null)
                linkedSources.AddRange(unitOfWork.Database.GetObjectsByLinkedSourceId(linkedSourceId.Value));
            else
                linkedSources.AddRange(StaticData.UnitOfWork.Database.GetObjectsByLinkedSourceId(linkedSourceId.Value));
            return linkedSources;
        }

        public static List<LinkedSourceRow> RemoveDuplicates(List<LinkedSourceRow> sourceRows)
        {
            if (sourceRows == null || !sourceRows.Any())
            {
                return new List<LinkedSourceRow>();
            }

            // Null rows and rows without a name are dropped. For each name, compared with case,
            // only the first row in list order is kept, so "Sales" and "sales" both remain.
            return sourceRows
                .Where(row => row != null && row.Name != null)
                .GroupBy(row => row.Name)
                .Select(group => group.First())
                .ToList();
        }
    }
}
