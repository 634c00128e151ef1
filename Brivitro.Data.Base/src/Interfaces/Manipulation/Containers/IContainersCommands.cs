/*
 * Declares the data needed to insert a container (a title and an optional workflow status)
 * together with commands to duplicate permissions, insert a container and update its name.
 */
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers
{
    public interface IContainerData
    {
        string Title { get; set; }
        int? WorkflowStatusId { get; set; }
    }
    public interface IContainersCommands
    {
        void DuplicatePermissions(int copiedId, int newId, DbTransaction transaction = null);
        int? InsertContainer(IContainerData containerData, DbTransaction transaction = null);
        void UpdateContainerName(int? containerId, DbTransaction transaction = null);
    }
}
