/*
 * Builds the HTML-tagged text for delete-confirmation popups. Each public method builds a question
 * in a StringBuilder: a type word, a bolded name, an optional children clause, then a location
 * suffix from AddDeletionSourceInfo that supplies the question mark. Single-object messages not
 * aimed at an area or diagram, and every multiple-object message, then get a blank line and a
 * consequence sentence from AddAdditionalContentInfo. That sentence depends on the object type
 * and, for regular objects, on whether the source is a repository user.
 * CreateConfirmMessageForBaseDataObject works out a display name and source, then passes them to
 * the single-object builder.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Enums;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using System.Text;

namespace Brivitro.App.Tools.ObjectDeletion
{
    public class ConfirmDeletingMessageCreator : IConfirmDeletingMessageCreator
    {
        /// <summary>
        /// Used by object implementing <see cref="BaseDataObjectWithCustomFields"/> interface
        /// </summary>
        /// <param name="baseDataObject">Object that is implementing <see cref="BaseDataObjectWithCustomFields"/> interface</param>
        /// <returns>Message for confirm deleting popup</returns>
        public string CreateConfirmMessageForBaseDataObject(BaseDataObjectWithCustomFields baseDataObject, SharedObjectTypeEnum.ObjectType objectType)
        {
            // The schema prefix is added only when Schema is non-empty and GetShowSchemaByDatabase
            // accepts the database flag and its override. For example, Schema "dbo" and Name
            // "Orders" give "dbo.Orders".
            string name = !string.IsNullOrEmpty(baseDataObject.Schema) && DatabaseRow.GetShowSchemaByDatabase((baseDataObject as BaseDataObjectFromDatabaseWithCustomFields).DatabaseDatabaseShowSchema,
                (baseDataObject as BaseDataObjectFromDatabaseWithCustomFields).DatabaseShowSchemaOverride)
                ? $"{baseDataObject.Schema}.{baseDataObject.Name}" : baseDataObject.Name;
            // A source that ObjectToType cannot map falls back to RepositoryUser, which later adds
            // the import note for regular objects.
            UserTypeEnum.UserType source = (UserTypeEnum.ObjectToType(baseDataObject.Source) ?? UserTypeEnum.UserType.RepositoryUser);

            // Always a repository removal, with no children clause, the type word included and the
            // name wrapped in bold tags.
            return CreateConfirmMessageForSingleObject(objectType, name, DeletionSource.Repository, source, false, true);
        }

        public string CreateConfirmMessageForRelation(string name)
        {
            StringBuilder message = new StringBuilder();
            
            // A fixed question with no type word and no AddDeletionSourceInfo suffix. The sentence
            // closes with its own "from repository?".
            message.Append($"Are you sure you want to remove relationship with <b>{name}</b> from repository?")
                .AppendLine().AppendLine()
                .Append("All content would be lost.");

            return message.ToString();
        }

        /// <summary>
        /// With isNameFormatted true, the name is inserted after a single space without bold tags.
        /// A null or empty name is left out, so the type word runs straight into the location
        /// suffix.
        /// </summary>
        public string CreateConfirmMessageForSingleObject(SharedObjectTypeEnum.ObjectType objectType,
            string name,
            DeletionSource? deletionSource,
            UserTypeEnum.UserType source = UserTypeEnum.UserType.RepositoryUser,
            bool withChildren = false,
            bool addTypeInformation = true,
            bool isNameFormatted = false)
        {
            StringBuilder message = new StringBuilder();
            if (addTypeInformation)
                message.Append("Are you sure you want to remove ").Append(SharedObjectTypeEnum.TypeToStringForSingleLower(objectType));
            else
                message.Append("Are you sure you want to remove");

            if (!string.IsNullOrEmpty(name))
            {
                if(!isNameFormatted)
                    message.Append(" <b>").Append(name).Append("</b>");
                else
                    message.Append($" {name}");
            }

            if (withChildren)
                message.Append(" and all of its children");

            AddDeletionSourceInfo(message, deletionSource);
            // A null deletion source gets a bare "?" and still falls into this branch, so it
            // receives the consequence text.
            if (deletionSource != DeletionSource.Area && deletionSource != DeletionSource.ERD)
            {
                message.AppendLine().AppendLine();
                AddAdditionalContentInfo(message, objectType, source);
            }

            return message.ToString();
        }

        public string CreateConfirmMessageForMultipleObjects(int selectedRowsNumber, SharedObjectTypeEnum.ObjectType? objectType, DeletionSource? deletionSource, bool withChildren = false)
        {
            StringBuilder message = new StringBuilder();
            message.Append("Are you sure you want to remove ")
                .Append("<b>")
                    .Append(selectedRowsNumber).Append(' ').Append(SharedObjectTypeEnum.TypeToStringForMenu(objectType)?.ToLower() ?? "objects")
                .Append("</b>");

            if (withChildren)
                message.Append(" and all of their children");
            AddDeletionSourceInfo(message, deletionSource);
            message.AppendLine().AppendLine();
            // Multiple-object messages always pass RepositoryUser and ask for the plural menu
            // wording of the type.
            AddAdditionalContentInfo(message, objectType, UserTypeEnum.UserType.RepositoryUser, true);

            return message.ToString();
        }

        private void AddDeletionSourceInfo(StringBuilder message, DeletionSource? source)
        {
            // Any value other than the three listed, including null, ends the question with just
            // "?".
            string place = source switch
            {
                DeletionSource.Area => " from area?",
                DeletionSource.ERD => " from diagram?",
                DeletionSource.Repository => " from repository?",
                _ => "?",
            };
            message.Append(place);
        }

        /// <summary>
        /// Appends to the caller's builder and returns that same instance; both callers ignore the
        /// return value.
        /// </summary>
        private StringBuilder AddAdditionalContentInfo(StringBuilder message,
            SharedObjectTypeEnum.ObjectType? objectType,
            UserTypeEnum.UserType source = UserTypeEnum.UserType.RepositoryUser,
            bool isMultiple = false)
        {
            string objectName = isMultiple ? SharedObjectTypeEnum.TypeToStringForMenu(objectType) : SharedObjectTypeEnum.TypeToStringForSingle(objectType);

            // A null GetSupport result counts as not regular and goes on to the switch below.
            if (objectType != null && ObjectTypeHelper.GetSupport(objectType.Value)?.IsRegularObject == true)
            {
                message.Append("All content will be lost. ");
                // Only repository-user sources get the import sentence, using the singular or menu
                // form chosen above.
                if (source == UserTypeEnum.UserType.RepositoryUser)
                {
                    message.Append(objectName);
                    message.Append(" will be ignored from future database imports.");
                }
                return message;
            }

            switch (objectType)
            {
                // A null type or a Relationship adds nothing, so the message ends with the two
                // line breaks.
                case null:
                case SharedObjectTypeEnum.ObjectType.Relationship:
                    break;
                case SharedObjectTypeEnum.ObjectType.Domain:
                case SharedObjectTypeEnum.ObjectType.Area:
                    message.Append(objectName + " description and object linking will be lost. Linked objects will remain.");
                    break;
                default:
                    message.Append("All content will be lost. ");
                    break;
            }
            return message;
        }
    }
}
