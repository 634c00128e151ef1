/*
 * Read view of a column-level lineage item: its names, nullable id, table id and types, and a text
 * value object. Only Id can be set.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.UserControls.DataLineage;

public interface IColumnLevelObject
{
    string Name { get; }

    Nullable<int> Id { get; set; }

    Nullable<SharedObjectTypeEnum.ObjectType> ObjectType { get; }

    Nullable<FlowTextValueTypeEnum.FlowTextValueType> TextValueType { get; }

    string FullName { get; }

    Nullable<int> TableId { get; }

    TextValueObject TextValueObject { get; }
}
