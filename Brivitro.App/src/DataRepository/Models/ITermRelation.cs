/*
 * Cloneable relation from one term to a related term, carrying relationship and description
 * strings.
 */
using Brivitro.App.Enums;
using System;

namespace Brivitro.App.DataRepository.Models
{
    public interface ITermRelation : IModel, ICloneable
    {
        ITerm RelatedTerm { get; }
        string Relationship { get; }
        string Description { get; }
    }
}
