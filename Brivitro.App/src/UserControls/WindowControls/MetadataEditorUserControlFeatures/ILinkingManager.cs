using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Defines operations for linking and unlinking objects
    /// </summary>
    public interface ILinkingManager
    {
        /// <summary>
        /// Links multiple objects with a linkable container
        /// </summary>
        /// <param name="parentId">Parent ID of linked objects</param>
        /// <param name="parentObjectType">Parent Object Type of linked objects</param>
        /// <param name="parentDatabaseClass">Parent Database Class of linked objects</param>
        /// <param name="objects">Objects to link</param>
        /// <returns>True if operation was successful, false otherwise</returns>
        bool LinkObjects(int parentId, SharedObjectTypeEnum.ObjectType parentObjectType, SharedDatabaseClassEnum.DatabaseClass? parentDatabaseClass, params ObjectWithIdAndType[] objects);

        /// <summary>
        /// Links a single object with a linkable container
        /// </summary>
        /// <param name="parentId">Parent ID of linked objects</param>
        /// <param name="parentObjectType">Parent Object Type of linked objects</param>
        /// <param name="parentDatabaseClass">Parent Database Class of linked objects</param>
        /// <param name="objectId">ID of linked object</param>
        /// <param name="objectType">Type of linked object</param>
        void LinkObject(int parentId, SharedObjectTypeEnum.ObjectType parentObjectType, SharedDatabaseClassEnum.DatabaseClass? parentDatabaseClass, int objectId, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// Deletes multiple links.
        /// </summary>
        /// <param name="parentId">Parent ID of linked objects</param>
        /// <param name="parentObjectType">Parent Object Type of linked objects</param>
        /// <param name="areaLinkIds">IDs of AreaLinks which connect given parent with objects given in <paramref name="objectsToDelete"/></param>
        /// <param name="objectsToDelete">IDs and Types of Linked objects</param>
        /// <param name="ownerForm">Form for showing message boxes with error or confirmation.</param>
        /// <returns>True if operation was successful, false otherwise</returns>
        bool DeleteLinks(int parentId, SharedObjectTypeEnum.ObjectType parentObjectType, IEnumerable<int> areaLinkIds, IEnumerable<ObjectWithIdAndType> objectsToDelete, Form ownerForm);

        /// <summary>
        /// Deletes multiple links.
        /// </summary>
        /// <param name="objectsToDelete">IDs and Types of Linked objects</param>
        /// <param name="ownerForm">Form for showing message boxes with error or confirmation.</param>
        /// <returns>True if operation was successful, false otherwise</returns>
        bool DeleteLinks(IEnumerable<LinkedObject> objectsToDelete, Form ownerForm);

        /// <summary>
        /// Removes a link from database.
        /// </summary>
        /// <param name="linkableContainerId">Container ID</param>
        /// <param name="linkableContainerType">Container type</param>
        /// <param name="linkableContainerTitle">Container Title</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectId">Object ID</param>
        /// <param name="objectType">Object type</param>
        /// <param name="requireConfirmation">True if confirmation should be required, false otherwise. True by default.</param>
        /// <returns>True if operation was successful, false otherwise</returns>
        bool DeleteLink(int linkableContainerId, SharedObjectTypeEnum.ObjectType linkableContainerType, string linkableContainerTitle, string objectName, int objectId, SharedObjectTypeEnum.ObjectType objectType, bool requireConfirmation = true);
    }
}
