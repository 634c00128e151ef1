/*
 * Represents one object linked to an area, built from a linked-object row plus the area's Id.
 * Every property is copied in the constructor except Area, which is fetched lazily from the
 * repository by AreaId on first read and then kept.
 */
using System;
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.DataRepository.Models;
using Brivitro.DataProcessing.Classes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class AreaLink : IAreaLink
    {
        // Control repository availability
        private readonly DbRepository repository;

        // Lazy loading
        private readonly Lazy<IArea> area;

        #region IAreaLink

        public int Id { get; private set; }
        public int ObjectId { get; private set; }
        public int AreaId { get; private set; }

        public SharedObjectTypeEnum.ObjectType? ObjectType { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype? ObjectSubtype { get; private set; }
        public string ObjectName { get; private set; }
        public string ObjectNameWithSchemaAndTitle { get; private set; }
        public UserTypeEnum.UserType ObjectSource { get; private set; }
        public int ObjectDocumentationId { get; private set; }
        public SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationDatabaseClass { get; private set; }
        public string ObjectDocumentationTitle { get; private set; }
        /// <summary>
        /// Returns the container title, so name and title always match for the documentation.
        /// </summary>
        public string ObjectDocumentationName { get { return ObjectDocumentationTitle; } }

        // EXTENDED

        public string Description { get; private set; }
        public IArea Area { get { return area.Value; } }

        #endregion

        public AreaLink(DbRepository repository, AreaDomainLinkedObjectExtended row, int areaId)
        {
            this.repository = repository;

            // Id is set from ObjectId, so the two properties always hold the same value.
            Id = row.ObjectId;
            AreaId = areaId;
            ObjectId = row.ObjectId;
            ObjectType = row.ObjectType;
            ObjectSubtype = row.ObjectSubtype;
            ObjectName = row.ObjectName;
            ObjectNameWithSchemaAndTitle = row.FullName;
            // A source that cannot be mapped becomes the enum's default value, not null.
            ObjectSource = UserTypeEnum.ObjectToType(row.ObjectSource).GetValueOrDefault();
            // The row's container fields fill the ObjectDocumentation properties: id, database
            // class and title.
            ObjectDocumentationId = row.ContainerId;
            ObjectDocumentationDatabaseClass = row.ContainerDatabaseClass;
            ObjectDocumentationTitle = row.ContainerTitle;

            // AREA
            area = new Lazy<IArea>(() =>
            {
                // Runs on the first read of Area only; the result, including a null one, is reused
                // by later reads.
                return this.repository.GetArea(AreaId);
            });
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the Lazy, so a loaded Area is shared with the
            // original.
            return MemberwiseClone();
        }
    }
}
