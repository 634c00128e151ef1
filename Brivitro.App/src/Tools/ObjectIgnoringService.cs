using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools;

/// <summary>
/// Keeps the list of imported objects that later imports skip: an object deleted from the
/// repository is put on it, so the next import does not bring it back.
/// </summary>
public class ObjectIgnoringService : IObjectIgnoringService
{
    private readonly IUnitOfWork unitOfWork;

    public ObjectIgnoringService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// An object already on the list is not added again. A failure is shown to the user.
    /// </summary>
    public void AddToIgnored(DBTreeNode dbTreeNode, Form owner = null)
    {
        if (dbTreeNode == null)
        {
            return;
        }

        try
        {
            var objectType = SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType);
            var name = dbTreeNode.BaseName;
            var schema = dbTreeNode.Schema;
            var databaseId = dbTreeNode.ContainerId;
            var alreadyIgnored = unitOfWork.IgnoredObjects.Query()
                .Any(ignored => ignored.DatabaseId == databaseId
                    && ignored.Name == name
                    && (ignored.Schema ?? "") == (schema ?? "")
                    && ignored.ObjectType == objectType);
            if (alreadyIgnored)
            {
                return;
            }

            unitOfWork.IgnoredObjects.Insert(new Brivitro.Repository.EntityFrameworkModel.Models.IgnoredObjects
            {
                DatabaseId = databaseId,
                Schema = schema,
                Name = name,
                ObjectType = objectType,
                ExternalId = dbTreeNode.ExternalId
            });
            unitOfWork.Save();
        }
        catch (Exception exception)
        {
            GeneralMessageBoxesHandling.Show("Error while adding the object to the ignored objects: " + exception.Message,
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, exception.ToString(), owner: owner);
        }
    }

    /// <summary>
    /// Returns false, after showing the reason, when the objects could not be removed.
    /// </summary>
    public bool RemoveFromIgnored(List<Brivitro.Repository.EntityFrameworkModel.Models.IgnoredObjects> ignoredObjects, Form owner = null)
    {
        if (ignoredObjects == null || ignoredObjects.Count == 0)
        {
            return true;
        }

        try
        {
            unitOfWork.IgnoredObjects.Delete(ignoredObjects.Select(ignored => ignored.IgnoredObjectId));
            unitOfWork.Save();
            return true;
        }
        catch (Exception exception)
        {
            GeneralMessageBoxesHandling.Show("Error while removing objects from the ignored objects: " + exception.Message,
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, exception.ToString(), owner: owner);
            return false;
        }
    }
}
