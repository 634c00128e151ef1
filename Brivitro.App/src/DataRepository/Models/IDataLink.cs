/*
 * Cloneable description of a link to a documented object: its id, type, subtype, names, source and
 * description, plus the id, database class, title and name of the object's documentation.
 */
using System;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Models
{
    public interface IDataLink : IModel, ICloneable
    {
        int ObjectId { get; }
        /// <summary>
        /// Type, subtype and documentation database class are nullable, so consumers must allow any
        /// of them to be unset.
        /// </summary>
        SharedObjectTypeEnum.ObjectType? ObjectType { get; }
        SharedObjectSubtypeEnum.ObjectSubtype? ObjectSubtype { get; }
        string ObjectName { get; }
        string ObjectNameWithSchemaAndTitle { get; }
        UserTypeEnum.UserType ObjectSource { get; }
        string Description { get; }
        int ObjectDocumentationId { get; }
        SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationDatabaseClass { get; }
        string ObjectDocumentationTitle { get; }
        string ObjectDocumentationName { get; }
    }
}
