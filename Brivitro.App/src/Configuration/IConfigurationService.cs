/*
 * Declares updates to open-in-portal settings, the portal URL and whether change history is saved,
 * plus a separate contract for opening objects in the portal.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.Configuration;

public interface IConfigurationService
{
    void SetOpenInPortalConfiguration();
    void UpdatePortalUrl(string portalUrl);
    void UpdateHistoryOfChanges(bool saveEnabled);
}
public interface IPortalOpener
{
    /// <summary>
    /// Overloads take loose ids and types, a bundled ObjectTypeLinkParameters, or a folder name,
    /// type and database. The database class defaults to Database, and the AI description modal
    /// stays off unless requested.
    /// </summary>
    void OpenObjectInPortal(int? objectId, SharedObjectTypeEnum.ObjectType? objectType, int? containerId,
        SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database, SharedObjectTypeEnum.ObjectType? parentObjectType = null, bool showAiDescriptionModal = false);
    void OpenObjectInPortal(ObjectTypeLinkParameters parameters);
    void OpenObjectInPortal(string folderName, SharedObjectTypeEnum.ObjectType? folderType,
        int? databaseId, SharedDatabaseClassEnum.DatabaseClass? databaseClass);
}
