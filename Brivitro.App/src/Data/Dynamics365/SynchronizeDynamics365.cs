/*
 * Extends the Dataverse synchronizer with marketing forms and the input fields inside them. Form
 * records are fetched once through FetchXML and cached. GetForms turns each record into a Form
 * object, and GetFormsColumns parses each record's designer HTML into FormField columns. Both read
 * the same cache, so whichever runs first triggers the load. An unavailable connection or a failed
 * query yields an empty form set, and data lineage covers views only.
 */
using Brivitro.App.Data.Dataverse;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.UserControls.DataLineage;
using System.Threading;

namespace Brivitro.App.Data.Dynamics365
{
    class SynchronizeDynamics365 : SynchronizeDataverse
    {
        public SynchronizeDynamics365(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Stays null until first read. After that it holds the loaded forms, including an empty
        /// collection after a failed load, so the fetch is not retried for this instance.
        /// </summary>
        EntityCollection dynamicsFormsCache = null;
        public EntityCollection DynamicsFormsCache { get
            {
                if (dynamicsFormsCache == null)
                {
                    dynamicsFormsCache = LoadForms();
                }
                return dynamicsFormsCache;
            }
        }

        /// <summary>
        /// Only view lineage is collected, and forms add no lineage rows here.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            var result = new List<DataProcessRow>();
            result.AddRange(GetViewsLineage(dataLineageCache, cancellationToken));
            return result;
        }

        protected override void GetForms(List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (var form in DynamicsFormsCache.Entities)
            {
                // On cancellation, the forms already added stay in the caller's list.
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return;
                }
                var formName = GetAttributeAsString(form, "msdynmkt_name");

                // Forms have no schema, so an empty one is passed, and they are filtered under the
                // View filter type.
                if (SynchronizeParameters.IsObjectFilteredOut("", formName, Shared.Enums.FilterObjectTypeEnum.FilterObjectType.View))
                    continue;

                // The language setting is parsed from Param2 of the synchronization parameters,
                // the same way as for the form columns.
                var objectWrapper = new DataverseObjectWrapper
                {
                    Entity = form,
                    ObjectType = Shared.Enums.SharedObjectTypeEnum.ObjectType.Form,
                    LanguageSetting = Shared.Enums.LanguageType.StringToType(SynchronizeParameters.Param2)
                };

                var objectSynchronization = new ObjectSynchronizationForDataverseObject(objectWrapper, SynchronizeParameters.DatabaseName, "");
                synchronizationObjects.Add(objectSynchronization);
            }
        }

        protected override List<ColumnSynchronizationObject> GetFormsColumns()
        {
            var columns = new List<ColumnSynchronizationObject>();

            foreach (var formEntity in DynamicsFormsCache.Entities)
            {
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    // Unlike GetForms, cancellation here discards every column collected so far
                    // and returns an empty list.
                    return new List<ColumnSynchronizationObject>();
                }

                columns.AddRange(ReadHtml(formEntity));
            }

            return columns;
        }

        EntityCollection LoadForms()
        {
            var connection = CommandsWithTimeout.Dataverse(SynchronizeParameters.Connection);
            if (connection == null)
                return new EntityCollection();

            try
            {
                // Requests the id, name, designer HTML and timestamps of every marketing form,
                // ordered by id descending. The designer HTML is what ReadHtml parses for fields.
                var query = new FetchExpression(@"
                <fetch version=""1.0"" mapping=""logical"">
                    <entity name=""msdynmkt_marketingform"">
                        <attribute name=""msdynmkt_marketingformid"" />
                        <attribute name=""msdynmkt_name"" />
                        <attribute name=""msdynmkt_designerhtml"" />
                        <attribute name=""createdon"" />
                        <attribute name=""modifiedon"" />
                        <order attribute=""msdynmkt_marketingformid"" descending=""true"" />
                    </entity>
                </fetch>");

                return connection.RetrieveMultiple(query);
            }
            catch
            {
                // Any retrieval error is swallowed and treated as there being no forms.
                return new EntityCollection();
            }
        }

        private IEnumerable<ColumnSynchronizationObject> ReadHtml(Entity form)
        {
            var columns = new List<ColumnSynchronizationObject>();

            // The form id becomes each column's TableExternalId and the form name its ParentName,
            // which ties the fields to the Form objects built in GetForms.
            var objectId = TryGetValue(form, "msdynmkt_marketingformid"); ;
            var formName = TryGetValue(form, "msdynmkt_name");
            string html = TryGetValue(form, "msdynmkt_designerhtml");

            // Define pattern for input tags
            string pattern = @"<input[^>]+>";
            // Each match runs from an opening input tag to the first closing angle bracket. Only
            // input elements are matched, so select or textarea elements yield no columns.
            MatchCollection matches = Regex.Matches(html, pattern);

            // Position counts only accepted fields, so numbering has no gaps. For inputs (id a,
            // name x), (no id), (id b, name y), the columns get positions 1 and 2.
            int position = 1;

            // For each input tag found
            foreach (Match match in matches)
            {
                string inputTag = match.Value;

                // Extract attributes
                string id = ExtractAttributeValue(inputTag, "id");
                string type = ExtractAttributeValue(inputTag, "type");
                string name = ExtractAttributeValue(inputTag, "name");
                string placeholder = ExtractAttributeValue(inputTag, "placeholder");
                string pattern1 = ExtractAttributeValue(inputTag, "pattern");
                string title = ExtractAttributeValue(inputTag, "title");
                string maxlength = ExtractAttributeValue(inputTag, "maxlength");
                string required = ExtractAttributeValue(inputTag, "required");

                // Inputs lacking an id or a name are skipped, because the id becomes the column's
                // external id and the name its column name.
                if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(name))
                {
                    var columnWrapper = new DataverseColumnWrapper
                    {
                        Name = name,
                        ColumnPosition = position,
                        ParentName = formName,
                        TableExternalId = objectId,
                        ExternalId = id,
                        ParentExternalId = null,
                        DataType = type,
                        Path = "",
                        Level = 1,
                        Database = SynchronizeParameters.DatabaseName,
                        ParentObjectType = ObjectType.Form,
                        ColumnSubtype = ObjectSubtype.FormField,
                        LanguageSetting = Shared.Enums.LanguageType.StringToType(SynchronizeParameters.Param2)
                    };

                    // GetCustomFieldsData is called once for each accepted field.
                    var column = new ColumnSynchronizationForDataverseObject(columnWrapper, GetCustomFieldsData());
                    columns.Add(column);

                    position++;
                }
            }

            return columns;
        }

        string ExtractAttributeValue(string input, string attribute)
        {
            // Only double-quoted values match, and the first occurrence wins. For the tag <input
            // type = "email"> and attribute type it returns email, while single-quoted, unquoted
            // or missing values give an empty string.
            string pattern = attribute + "\\s*=\\s*\"([^\"]*)\"";
            Match match = Regex.Match(input, pattern);

            if (match.Success && match.Groups.Count >= 2)
            {
                return match.Groups[1].Value;
            }
            return string.Empty;
        }
    }
}
