/*
 * Builds a portal link for an object or a folder from the stored portal URL, then opens it. The
 * id-based overload packs its arguments into link parameters and passes them to the parameter
 * overload. Each overload returns without opening anything when no portal URL value is stored or
 * no link comes back.
 */
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Tracking.Helpers.Tracking;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Configuration
{
	public class PortalOpener : IPortalOpener
    {
		public void OpenObjectInPortal(int? objectId, SharedObjectTypeEnum.ObjectType? objectType, int? containerId, SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database, SharedObjectTypeEnum.ObjectType? parentObjectType = null, bool showAiDescriptionModal = false)
		{
			// Tracking runs before any check, so it is recorded even when nothing opens.
			WorkWithBrivitroTrackingHelper.TrackFirstInSessionOpenInWeb();
			if (!objectId.HasValue || !objectType.HasValue || string.IsNullOrEmpty(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value))
				return;

			ObjectTypeLinkParameters linkParameters = new ObjectTypeLinkParameters
			{
				ObjectId = objectId,
				ObjectType = objectType,
				ContainerId = containerId,
				DatabaseClass = databaseClass,
				ParentObjectType = parentObjectType,
				ShowAiDescriptionModal = showAiDescriptionModal
			};

			OpenObjectInPortal(linkParameters);
		}

		public void OpenObjectInPortal(ObjectTypeLinkParameters parameters)
		{
			// This check repeats the caller's because this overload is also public and can be
			// called directly.
			if (string.IsNullOrEmpty(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value))
				return;

			var link = ObjectTypeLinkSupport.GetObjectTypeLink(OpenInPortalProperties.OpenInPortalConfigurationModel.Value, parameters);

			if (string.IsNullOrEmpty(link))
				return;

			Links.OpenLink(link);
		}

		public void OpenObjectInPortal(string folderName, SharedObjectTypeEnum.ObjectType? folderType, int? databaseId, SharedDatabaseClassEnum.DatabaseClass? databaseClass)
		{
			WorkWithBrivitroTrackingHelper.TrackFirstInSessionOpenInWeb();
			if (string.IsNullOrEmpty(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value))
				return;

			var link = ObjectTypeLinkSupport.GetObjectTypeLink(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value, folderName, folderType, databaseId, databaseClass);

			if (string.IsNullOrEmpty(link))
				return;
			
			Links.OpenLink(link);
		}
	}
}
