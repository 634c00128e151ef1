/*
 * Caches custom fields by id, filled by ReloadDataAsync from the unit of work, and answers lookups
 * and per-object-type visibility checks from that cache. Before the first reload, GetCustomField
 * returns null and every visibility check returns false.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Controllers
{
	public class CustomFieldsController : ICustomFieldsController
	{
		private readonly IUnitOfWork unitOfWork;
		private Dictionary<int, CustomFieldObject> customFields;


		public CustomFieldsController(IUnitOfWork unitOfWork)
		{
			customFields = [];
			this.unitOfWork = unitOfWork;
		}

		public async Task ReloadDataAsync(System.Threading.CancellationToken ct)
		{
			// Cleared before the awaited fetch, so queries made while it is pending find no
			// fields.
			customFields.Clear();
			var cf = await unitOfWork.CustomField.GetCustomFieldsWithUserTypeAsync(ct);
			// ToDictionary throws on a duplicate CustomFieldId, leaving the cache empty.
			customFields = cf.ToDictionary(x => x.CustomFieldId);
		}

		public List<CustomFieldObject> GetCustomFields()
		{
			return customFields.Values.ToList();
		}

		public CustomFieldObject GetCustomField(int id)
		{
			return customFields.GetValueOrDefault(id);
		}

		public bool IsCustomFieldVisible(int customFieldId, SharedObjectTypeEnum.ObjectType objectType)
		{
			var customField = customFields.GetValueOrDefault(customFieldId);
			if (customField == null) return false;

			switch (objectType)
			{
				case SharedObjectTypeEnum.ObjectType.Lookup:
					return customField.LookupVisibility;
				case SharedObjectTypeEnum.ObjectType.Term:
					return customField.TermVisibility;
				// Both types share the documentation flag.
				case SharedObjectTypeEnum.ObjectType.UserDescription:
				case SharedObjectTypeEnum.ObjectType.Documentation:
					return customField.DocumentationVisibility;
				case SharedObjectTypeEnum.ObjectType.DataDomain:
					return customField.DomainVisibility;
				case SharedObjectTypeEnum.ObjectType.DataDomainArea:
					return customField.AreaVisibility;
				// Other types fall to category checks in fixed order, table-like, then
				// procedure-like, then report-like; the first match decides, and none gives false.
				default:
					if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
						return customField.TableVisibility;
					if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
						return customField.ProcedureVisibility;
					if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
						return customField.ReportVisibility;
					else
						return false;
			}

		}

	}
}
