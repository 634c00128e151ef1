/*
 * Wraps a menu object and its documentation as a navigation tree node that can be dragged. Nearly
 * every identity, naming, state and workflow property reads and writes the wrapped
 * ObjectForMenuObject directly, so edits made through the node land on the shared menu object.
 * Source and synchronize state are stored there as strings and converted to enums on each access.
 * The display name is built from those fields. GetNodeData packages the node's own identity with
 * its container and linkable-container context, and a virtual hook supplies the custom info.
 */
using Brivitro.Helpers;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
    public class MenuObjectDBTreeNode : DocumentationDBTreeNode, INavigationDraggableWithSource
    {
        public ObjectForMenuObject MenuObject { get; }
        public override INavigationObjectWithProgress ProgressObject => MenuObject;

        public MenuObjectDBTreeNode(ObjectForMenuObject menuObject, DocumentationForMenuObject documentationMenuObject)
        {
            this.documentationMenuObject = documentationMenuObject;
            this.MenuObject = menuObject;
            // The constructor never attaches the node to a parent; Clone assigns ParentNode
            // afterwards through an object initializer.
            this.ParentNode = null;
        }

        /// <summary>
        /// A menu object node reports no database class, so Class in its NodeData is null.
        /// </summary>
        public override SharedDatabaseClassEnum.DatabaseClass? Class { get { return null; } }
        public override int Id { get => MenuObject.Id; set => MenuObject.Id = value; }
        public override string BaseName { get => MenuObject.BaseName; set => MenuObject.BaseName = value; }
        public override string Name
        {
            get
            {
                // The display name is the schema-aware base name, then the title in parentheses
                // when there is one, then "*" while edited. For example, a generated name "X" with
                // title "Y" on an edited node gives "X (Y)*".
                var name = NamesGenerator.GetNameWithSchema(Schema, BaseName, ShowSchema);
                if (!string.IsNullOrEmpty(Title))
                    name += " (" + Title + ")";
                if (IsEdited)
                    name += "*";
                return name;
            }
        }
        public override string Title { get => MenuObject.Title; set => MenuObject.Title = value; }
        public override UserTypeEnum.UserType? Source { get => UserTypeEnum.ObjectToType(MenuObject.Source); set => MenuObject.Source = UserTypeEnum.TypeToString(value); }
        public override string Schema { get => MenuObject.Schema; set => MenuObject.Schema = value; }
        /// <summary>
        /// The setter writes to the base class, but this getter ignores that value and always
        /// returns the wrapped object's type.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ObjectType { get => MenuObject.ObjectTypeEnum; protected set { base.ObjectType = value; } }
        /// <summary>
        /// As with ObjectType, the subtype that is read always comes from the menu object, whatever
        /// was last set.
        /// </summary>
        public override SharedObjectSubtypeEnum.ObjectSubtype Subtype { get => ((IMenuObject)MenuObject).SubtypeEnum; set { base.Subtype = value; } }
        public override string ImageName => MenuTreeImagesHelper.ChooseStateImage(ObjectType, Subtype, SynchronizeState);
        public override SynchronizeStateEnum.SynchronizeState SynchronizeState { get => SynchronizeStateEnum.StringToState(MenuObject.Status); set => MenuObject.Status = SynchronizeStateEnum.StateToString(value); }
        public override string ExternalId { get => MenuObject.ExternalId; set => MenuObject.ExternalId = value; }
        public override int? WorkflowStatusId { get => MenuObject.WorkflowStatusId; set => MenuObject.WorkflowStatusId = value; }
        public override string DescriptionPlain => MenuObject?.DescriptionPlain;
        /// <summary>
        /// Explicit drag-interface view of Source: a null source becomes the enum's default value
        /// instead of null.
        /// </summary>
        UserTypeEnum.UserType INavigationDraggableWithSource.Source => Source.GetValueOrDefault();

        public override DBTreeNode Clone()
        {
            // The clone shares the same MenuObject and documentation instances, so edits through
            // either node affect both; only the parent link is copied.
            return new MenuObjectDBTreeNode(MenuObject, documentationMenuObject) { ParentNode = ParentNode };
        }

        public override NodeData GetNodeData()
        {
            NodeData nodeData = new NodeData()
            {
                Id = Id,
                Type = ObjectType,
                Class = Class,
                ContainerId = ContainerId,
                ContainerType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(ContainerClass).Value,
                ContainerClass = ContainerClass,
                LinkableContainerId = ParentLinkableContainerNode?.Id,
                LinkableContainerType = ParentLinkableContainerNode?.ObjectType,
                LinkableContainerClass = ParentLinkableContainerNode?.Class,
                ContainedObjectsObjectType = ContainedObjectsObjectType,
                CustomInfo = GetCustomInfoForNodeData(),
            };
            return nodeData;
        }

        /// <summary>
        /// Derived nodes can override this to carry different custom info; the default packs the
        /// raw type, subtype, source and status fields used to pick an image.
        /// </summary>
        protected virtual object GetCustomInfoForNodeData()
        {
            return new ObjectImageInfo(
                MenuObject.ObjectType,
                MenuObject.Subtype,
                MenuObject.Source,
                MenuObject.Status);
        }
    }
}
