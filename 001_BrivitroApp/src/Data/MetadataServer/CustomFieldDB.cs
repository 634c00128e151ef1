using Brivitro.Model.Data.CustomFields;
using Brivitro.Data.Commands;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Context;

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
    }
}
