/*
 * Deletes trigger rows by integer ids and updates a list of trigger rows, reporting success as a
 * bool.
 */
using Brivitro.App.Classes.Synchronize;
using System.Collections.Generic;

namespace Brivitro.App.Triggers.Services;

public interface ITriggersService
{
    void Delete(IEnumerable<int> deletedRows);
    bool UpdateDescriptionAndCF(List<TriggerRow> triggerRows);
}
