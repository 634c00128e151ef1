using Brivitro.Model.Data.CustomFields;
using Brivitro.Data.Commands;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// The custom field definitions and values of the repository, read and written through the
    /// command layer given (the commands of the connection at the time the unit of work built
    /// it); the context of the unit of work is not used.
    /// </summary>
    public class CustomFieldDB : BaseCustomFieldDB
    {
        public CustomFieldDB(CommandsSetBase commands, RepositoryDbContext context) : base(commands)
        {
        }

        /// <summary>
        /// Inserts, updates or deletes the fields as each one is marked, rebuilding the custom
        /// fields dictionary when the changes need it.
        /// </summary>
        public bool UpdateCustomFields(CustomField[] convertedCustomFields)
        {
            return UpdateCustomFields(convertedCustomFields, true, null);
        }

        /// <summary>
        /// The custom fields (within the licence's limit) with their setting for the documentation:
        /// a field is selected when the documentation has it chosen, with the source property read
        /// into it. Fields whose definition is not found are left out.
        /// </summary>
        public List<Brivitro.App.Tools.CustomFields.DocumentationCustomFieldRow> GetDocumentationCustomFields(int? databaseId)
        {
            int customFieldsLimit = Licences.Licence.GetCustomFieldsLimit();
            var definitions = GetCustomFields(customFieldsLimit).GroupBy(x => x.CustomFieldId).ToDictionary(x => x.Key, x => x.First());
            return commands.Select.CustomFields.GetDocumentationCustomFields(databaseId, customFieldsLimit)
                .Where(x => definitions.ContainsKey(x.CustomFieldId))
                .Select(x => new Brivitro.App.Tools.CustomFields.DocumentationCustomFieldRow(new CustomFieldRowExtended(definitions[x.CustomFieldId]),
                    x.ExtendedProperty, x.DocumentationCustomFieldId != null))
                .ToList();
        }

        /// <summary>
        /// The custom fields of the User type (the data roles, such as owner or steward, that objects
        /// are assigned to), read on a worker thread.
        /// </summary>
        public Task<List<CustomFieldObject>> GetCustomFieldsWithUserTypeAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() => GetCustomFields()
                .Where(x => CustomFieldTypeEnum.IsUserType(CustomFieldTypeEnum.StringToType(x.Type)))
                .ToList(), cancellationToken);
        }
    }
}
