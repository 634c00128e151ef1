/*
 * Flattened view of an object linked to an area or domain: the object itself, its optional parent
 * and its container, with their type, subtype, source and status strings and the container's
 * schema display flags. Every property except LinkId has a private setter, so outside this class
 * the values can only be filled through the copy constructor or by code able to set private
 * members.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;

public class AreaDomainLinkedObject
{
    /// <summary>
    /// LinkId alone has a public setter, so a copied object can get a different link id after the
    /// copy; null is allowed.
    /// </summary>
    public int? LinkId { get; set; }

    public int ObjectId { get; private set; }
    public string ObjectPath { get; private set; }
    public string ObjectSchema { get; private set; }
    public string ObjectName { get; private set; }
    public string ObjectTitle { get; private set; }
    public string ObjectTypeString { get; private set; }
    public string ObjectSubtypeString { get; private set; }
    public string ObjectSourceString { get; private set; }
    public string ObjectStatusString { get; private set; }
    public int? ParentObjectId { get; private set; }
    public string ParentObjectTypeString { get; private set; }
    public string ParentObjectSubtypeString { get; private set; }
    public string ParentObjectSourceString { get; private set; }
    public int ContainerId { get; private set; }
    public string ContainerHost { get; private set; }
    public string ContainerTypeString { get; private set; }
    public string ContainerClassString { get; private set; }
    public string ContainerTitle { get; private set; }
    /// <summary>
    /// Both container schema flags are nullable, so null has to be handled apart from false.
    /// </summary>
    public bool? ContainerShowSchema { get; private set; }
    public bool? ContainerShowSchemaOverride { get; private set; }
    public string SourceDatabaseType { get; private set; }

    /// <summary>
    /// Leaves every property at its default: ObjectId and ContainerId zero, strings and nullable
    /// values null.
    /// </summary>
    public AreaDomainLinkedObject()
    {
    }

    /// <summary>
    /// Copies all twenty-two properties one by one; a property added to the class must be added
    /// here too, or copies will keep its default value. A null argument fails on the first read,
    /// and because strings are immutable the copy stays independent of the source.
    /// </summary>
    public AreaDomainLinkedObject(AreaDomainLinkedObject baseAreaLinkedObject)
    {
        LinkId = baseAreaLinkedObject.LinkId;
        ObjectId = baseAreaLinkedObject.ObjectId;
        ObjectPath = baseAreaLinkedObject.ObjectPath;
        ObjectSchema = baseAreaLinkedObject.ObjectSchema;
        ObjectName = baseAreaLinkedObject.ObjectName;
        ObjectTitle = baseAreaLinkedObject.ObjectTitle;
        ObjectTypeString = baseAreaLinkedObject.ObjectTypeString;
        ObjectSubtypeString = baseAreaLinkedObject.ObjectSubtypeString;
        ObjectSourceString = baseAreaLinkedObject.ObjectSourceString;
        ObjectStatusString = baseAreaLinkedObject.ObjectStatusString;
        ParentObjectId = baseAreaLinkedObject.ParentObjectId;
        ParentObjectTypeString = baseAreaLinkedObject.ParentObjectTypeString;
        ParentObjectSubtypeString = baseAreaLinkedObject.ParentObjectSubtypeString;
        ParentObjectSourceString = baseAreaLinkedObject.ParentObjectSourceString;
        ContainerId = baseAreaLinkedObject.ContainerId;
        ContainerHost = baseAreaLinkedObject.ContainerHost;
        ContainerTypeString = baseAreaLinkedObject.ContainerTypeString;
        ContainerClassString = baseAreaLinkedObject.ContainerClassString;
        ContainerTitle = baseAreaLinkedObject.ContainerTitle;
        ContainerShowSchema = baseAreaLinkedObject.ContainerShowSchema;
        ContainerShowSchemaOverride = baseAreaLinkedObject.ContainerShowSchemaOverride;
        SourceDatabaseType = baseAreaLinkedObject.SourceDatabaseType;
    }
}
