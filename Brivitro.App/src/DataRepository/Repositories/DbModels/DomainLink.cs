/*
 * Holds one object linked to a domain. It copies the object's identity, type and container details
 * from an extended area-domain row and fetches the owning domain lazily by its id. Clone returns a
 * shallow copy.
 */
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.DataRepository.Models;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class DomainLink : IDomainLink
    {
        private readonly DbRepository repository;
        private readonly Lazy<IDomain> domain;
        public int Id { get; private set; }
        public int ObjectId { get; private set; }
        public int DomainId { get; private set; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype? ObjectSubtype { get; private set; }
        public string ObjectName { get; private set; }
        public string ObjectNameWithSchemaAndTitle { get; private set; }
        public UserTypeEnum.UserType ObjectSource { get; private set; }
        public int ObjectDocumentationId { get; private set; }
        public SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationDatabaseClass { get; private set; }
        public string ObjectDocumentationTitle { get; private set; }
        public string ObjectDocumentationName => ObjectDocumentationTitle;
        public string Description { get; private set; }
        public IDomain Domain => domain.Value;
        public DomainLink(DbRepository repository, AreaDomainLinkedObjectExtended row, int domainId)
        {
            this.repository = repository;
            // Id takes the linked object's id, the same value as ObjectId.
            Id = row.ObjectId;
            DomainId = domainId;
            ObjectId = row.ObjectId;
            ObjectType = row.ObjectType;
            ObjectSubtype = row.ObjectSubtype;
            ObjectName = row.ObjectName;
            ObjectNameWithSchemaAndTitle = row.FullName;
            // When ObjectToType yields null, the source becomes the enum's default value.
            ObjectSource = UserTypeEnum.ObjectToType(row.ObjectSource).GetValueOrDefault();
            ObjectDocumentationId = row.ContainerId;
            // GetValueOrDefault turns a missing container class into the enum default, so this
            // nullable property is not null after construction.
            ObjectDocumentationDatabaseClass = row.ContainerDatabaseClass.GetValueOrDefault();
            ObjectDocumentationTitle = row.ContainerTitle;

            // GetDomain runs on the first read of Domain, once per link instance. It uses the
            // domainId constructor argument, not a value from the row.
            domain = new Lazy<IDomain>(() => this.repository.GetDomain(DomainId));
        }
        public object Clone() => MemberwiseClone();
    }
}
