/*
 * Builds the confirmation text shown before a delete, for one typed object by name, for a count of
 * selected rows, for a relation, or for a data object with custom fields.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.ObjectDeletion;

public interface IConfirmDeletingMessageCreator
{
    /// <summary>
    /// Only objectType and name are required. Through this interface the five optional flags use
    /// these defaults, whatever defaults an implementation declares.
    /// </summary>
    string CreateConfirmMessageForSingleObject(SharedObjectTypeEnum.ObjectType objectType, string name, DeletionSource? deletionSource = null, UserTypeEnum.UserType source = UserTypeEnum.UserType.AppUser, bool withChildren = false, bool addTypeInformation = true, bool isNameFormatted = false);
    string CreateConfirmMessageForMultipleObjects(int selectedRowsNumber, SharedObjectTypeEnum.ObjectType? objectType, DeletionSource? deletionSource, bool withChildren = false);
    string CreateConfirmMessageForRelation(string name);
    string CreateConfirmMessageForBaseDataObject(Model.Data.Common.Objects.BaseDataObjectWithCustomFields baseDataObject, SharedObjectTypeEnum.ObjectType objectType);
}
