/*
 * Contract for reading custom fields by id or as a list, checking visibility per field and object
 * type, and reloading data asynchronously with cancellation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.CustomFields;
using System.Threading;

namespace Brivitro.App.StewardHub.Controllers;

public interface ICustomFieldsController
{
    CustomFieldObject GetCustomField(int id);
    List<CustomFieldObject> GetCustomFields();
    bool IsCustomFieldVisible(int customFieldId, SharedObjectTypeEnum.ObjectType objectType);
    Task ReloadDataAsync(CancellationToken ct);
}
