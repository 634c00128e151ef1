/*
 * Cloneable trigger model with a name, description, script and custom fields, timing flags Before,
 * After and InsteadOf, and event flags for insert, update and delete.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.DataRepository.Models
{
    public interface ITrigger : IModel, ICloneable, ICustomFieldsContainer
    {
        string Name { get; }
        string Description { get; }
        bool Before { get; }
        bool After { get; }
        bool InsteadOf { get; }
        bool OnInsert { get; }
        bool OnUpdate { get; }
        bool OnDelete { get; }
        string Script { get; }
    }
}
