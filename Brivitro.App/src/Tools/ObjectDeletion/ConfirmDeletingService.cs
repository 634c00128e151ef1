using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Windows.Forms;
using static Brivitro.App.Data.MetadataServer.Model.DependencyRow;

namespace Brivitro.App.Tools.ObjectDeletion
{
    /// <summary>
    /// Every overload checks the repository version first and returns false without a prompt when
    /// that check fails. Only a Yes answer returns true.
    /// </summary>
    public class ConfirmDeletingService : IConfirmDeletingService
    {
        private readonly IConfirmDeletingMessageCreator messageCreator;

        public ConfirmDeletingService(IConfirmDeletingMessageCreator messageCreator)
        {
            this.messageCreator = messageCreator;
        }

        /// <summary>
        /// <para>
        /// Used in grid views.
        /// </para>
        /// Confirm popup for deleting objects.
        /// </summary>
        /// <param name="selectedRowHandle">Selected rows in grid</param>
        /// <param name="gridView">Grid view</param>
        /// <param name="objectType">Type of object that are selected</param>
        /// <returns>True if there are items to select, otherwise False</returns>
        public bool ConfirmDeleting(int[] selectedRowHandle, ColumnView gridView, SharedObjectTypeEnum.ObjectType objectType)
        {
            try
            {
                if (!Licenses.CheckRepositoryVersionAfterLogin())
                    return false;

                int selectedNumber = selectedRowHandle.Length;

                // An empty selection returns false before any prompt.
                if (selectedNumber == 0)
                    return false;

                string message = string.Empty;
                if (selectedNumber == 1)
                {
                    if (selectedRowHandle == null || gridView == null)
                        return false;

                    int rowHandle = selectedRowHandle[0];
                    var selectedRow = gridView.GetRow(rowHandle);

                    // The first matching type decides the wording, so a row implementing several
                    // of these types takes the earliest branch. For a relationship there is no
                    // type word and no place, and the name is appended without bold.
                    if (selectedRow is IBasicDataExtended basicData)
                    {
                        message = messageCreator.CreateConfirmMessageForSingleObject(objectType, basicData.NameFormatted,
                            objectType != SharedObjectTypeEnum.ObjectType.Relationship ? DeletionSource.Repository : null,
                            UserTypeEnum.ObjectToType(basicData.Source) ?? UserTypeEnum.UserType.RepositoryUser,
                            false,
                            objectType != SharedObjectTypeEnum.ObjectType.Relationship,
                            objectType == SharedObjectTypeEnum.ObjectType.Relationship);
                    }
                    else if (selectedRow is BaseDataObjectWithCustomFields baseDataObjectWithCustomFields)
                    {
                        // These rows always read "from repository" and carry their
                        // schema-qualified name where it applies.
                        message = messageCreator.CreateConfirmMessageForBaseDataObject(baseDataObjectWithCustomFields, objectType);
                    }
                    else if (selectedRow is INameSource nameSource)
                    {
                        UserTypeEnum.UserType source = UserTypeEnum.ObjectToType(nameSource.Source) ?? UserTypeEnum.UserType.RepositoryUser;
                        message = messageCreator.CreateConfirmMessageForSingleObject(objectType, nameSource.Name, DeletionSource.Repository, source);
                    }
                    else if (selectedRow is IName nameObject)
                    {
                        message = messageCreator.CreateConfirmMessageForSingleObject(objectType, nameObject.Name, DeletionSource.Repository);
                    }
                }
                else
                {
                    // Relationships get no deletion place, so their question ends with "?". The
                    // content note for relationships is empty.
                    message = messageCreator.CreateConfirmMessageForMultipleObjects(selectedNumber, objectType, objectType != SharedObjectTypeEnum.ObjectType.Relationship ? DeletionSource.Repository : null);
                }

                // The title becomes "Delete relationship" or "Delete relationships" depending on
                // the count. Other types use "Delete".
                string name = "Delete";
                if (objectType == SharedObjectTypeEnum.ObjectType.Relationship)
                {
                    if (selectedNumber == 1)
                        name += " relationship";
                    else
                        name += " relationships";
                }

                // A null dialog result compares unequal to Yes, so it counts as No.
                var answer = GeneralMessageBoxesHandling.Show(message, name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: gridView.GridControl.FindForm())?.DialogResult
                        == DialogResult.Yes;

                return answer;
            }
            catch(Exception ex)
            {
                // Any exception is reported against the grid's form and treated as a refusal.
                GeneralExceptionHandling.Handle(ex, gridView?.GridControl?.FindForm());
                return false;
            }
        }

        /// <summary>
        /// <para>
        /// Used in Menu Trees.
        /// </para>
        /// Confirm popup for deleting objects.
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="name">Name of object to Delete</param>
        /// <param name="source">Source of object to Delete</param>
        /// <param name="withChildren">Flag informing if object has children</param>
        /// <param name="deletionSource">Flag informing were object was placed</param>
        /// <param name="owner">Owner of message</param>
        /// <returns>True if object can be removed, otherwise False</returns>
        public bool ConfirmDeleting(SharedObjectTypeEnum.ObjectType objectType, string name, UserTypeEnum.UserType? source, bool withChildren = false, DeletionSource deletionSource = DeletionSource.Repository, Form owner = null)
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin())
                return false;

            // A null source is treated as a repository user, which affects the import sentence for
            // regular objects.
            var answer = GeneralMessageBoxesHandling.Show(messageCreator.CreateConfirmMessageForSingleObject(objectType, name, deletionSource, (source ?? UserTypeEnum.UserType.RepositoryUser), withChildren), "Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: owner)?.DialogResult == DialogResult.Yes;

            return answer;
        }

        /// <summary>
        /// <para>
        /// Used in ERD diagram.
        /// </para>
        /// Confirm popup for deleting objects
        /// </summary>
        /// <param name="node">Diagram node that should be removed</param>
        /// <param name="owner">Owner of message</param>
        /// <returns>True if object can be removed, otherwise False</returns>
        public bool ConfirmDeleting(Node node, Form owner = null)
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin())
                return false;

            if (node == null)
                return false;

            // Node types with no object-type mapping return false without a prompt.
            var nodeType = Brivitro.Model.Enums.NodeTypeEnum.NodeTypeToObjectType(node.Type);

            if (nodeType == null)
                return false;

            // An ERD removal names the diagram and adds no content note. This prompt uses the
            // question icon, not the warning icon.
            var answer = GeneralMessageBoxesHandling.Show(messageCreator.CreateConfirmMessageForSingleObject(nodeType.Value, node.DisplayName, DeletionSource.ERD), "Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: owner)?.DialogResult == DialogResult.Yes;

            return answer;
        }

        /// <summary>
        /// <para>
        /// Used in Menu Trees
        /// <br/>
        /// Confirm popup for deleting objects
        /// </para>
        /// </summary>
        /// <param name="link">Selected link</param>
        /// <param name="owner">Owner of message</param>
        /// <returns>True if object can be removed, otherwise False</returns>
        public bool ConfirmDeleting(Link link, Form owner = null)
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin())
                return false;

            var answer = GeneralMessageBoxesHandling.Show(messageCreator.CreateConfirmMessageForSingleObject(SharedObjectTypeEnum.ObjectType.Link, link.Name, DeletionSource.Repository), "Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: owner)?.DialogResult == DialogResult.Yes;

            return answer;
        }

        /// <summary>
        /// <para>
        /// Used in Menu Trees.
        /// </para>
        /// Confirm popup for deleting objects.
        /// </summary>
        /// <param name="dependency">Dependency that should be removed</param>
        /// <param name="owner">Owner of message</param>
        /// <returns>True if object can be removed, otherwise False</returns>
        public bool ConfirmDeleting(DependencyRow dependency, Form owner = null)
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin())
                return false;

            if (dependency == null)
                return false;

            string message;
            // Relation dependencies use the relationship wording. All other dependencies are
            // worded as a Dependency object.
            if (dependency.DependencyCommonType == DependencyNodeCommonType.Relation)
            {
                message = messageCreator.CreateConfirmMessageForRelation(dependency.DisplayName);
            }
            else
            {
                message = messageCreator.CreateConfirmMessageForSingleObject(SharedObjectTypeEnum.ObjectType.Dependency, dependency.DisplayName, DeletionSource.Repository);
            }

            var answer = GeneralMessageBoxesHandling.Show(message, "Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: owner)?.DialogResult == DialogResult.Yes;

            return answer;
        }

        /// <summary>
        /// <para>
        /// Used in Menu Trees.
        /// </para>
        /// Confirm popup for deleting objects.
        /// </summary>
        /// <param name="nodesCount">Selected row count</param>
        /// <param name="objectType">Type of object that are selected</param>
        /// <param name="withChildren">Flag informing if objects have children</param>
        /// <param name="deletionSource">Flag informing were objects were placed</param>
        /// <param name="owner">Owner of message</param>
        /// <returns></returns>
        public bool ConfirmDeleting(int nodesCount, SharedObjectTypeEnum.ObjectType? objectType = null, bool withChildren = false, DeletionSource deletionSource = DeletionSource.Repository, Form owner = null)
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin())
                return false;

            // The deletion place defaults to the repository, so the question ends "from
            // repository?" unless the caller passes Area or ERD.
            var answer = GeneralMessageBoxesHandling.Show(messageCreator.CreateConfirmMessageForMultipleObjects(nodesCount, objectType, deletionSource, withChildren),
                "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: owner)?.DialogResult == DialogResult.Yes;

            return answer;
        }
    }
}
