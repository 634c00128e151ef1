using System;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Core catalog object. It combines an id, cloning, custom fields, and links to terms, domains
    /// and areas, so a change to any base interface affects every object type.
    /// </summary>
    public interface IBaseObject : IModel, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        /// <summary>
        /// Object schema.
        /// </summary>
        public string Schema { get; }
        /// <summary>
        /// Object name.
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// Qualified object name.
        /// </summary>
        public string Title { get; }
        /// <summary>
        /// Location of the object.
        /// </summary>
        public string Location { get; }
        /// <summary>
        /// Free-text description, kept apart from the Documentation object below.
        /// </summary>
        public string Description { get; }
        /// <summary>
        /// Script of the object.
        /// </summary>
        public string Script { get; }
        /// <summary>
        /// Object source.
        /// Values: database, metadata import, user import, user
        /// </summary>
        public UserTypeEnum.UserType Source { get; }
        /// <summary>
        /// Object type.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectType { get; }
        /// <summary>
        /// Object subtype.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; }
        /// <summary>
        /// Time that object was imported.
        /// </summary>
        public DateTime? ImportedAt { get; }
        /// <summary>
        /// Object's documentation.
        /// </summary>
        public IDocumentation Documentation { get; }

    }
}
