/*
 * Builds object synchronization records from parsed package content in two forms. A whole package
 * becomes a Synonym object with the SSISPackage subtype, keyed by its file name. A pipeline
 * component becomes an object of the type and subtype the caller passes, keyed by its full path.
 * Both constructors set the custom-field list before filling the fields, and both call
 * base.Initialize last.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.SSISConnector.Model
{
    public class ObjectSynchronizationForSSISObject : ObjectSynchronizationObject, IInitializable
    {

        public ObjectSynchronizationForSSISObject(Package package, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(package);
        }

        public ObjectSynchronizationForSSISObject(PipelineComponent component, SharedObjectTypeEnum.ObjectType type, SharedObjectSubtypeEnum.ObjectSubtype subtype, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(component, type, subtype);
        }

        private void Initialize(Package package)
        {
            // GetName gives an empty string for an unnamed package and at most 500 characters
            // otherwise.
            Name = package.GetName();
            CreateDate = null;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Synonym);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Synonym, SharedObjectSubtypeEnum.ObjectSubtype.SSISPackage); 
            Schema = string.Empty;
            DatabaseName = null;
            Description = null;
            Definition = null;
            ModifyDate = null;
            FunctionType = null;
            Language = null;
            // For a package loaded through Project, FileName is the package's full path inside the
            // deployment archive.
            ExternalId = package.FileName;
            base.Initialize();
        }
        private void Initialize(PipelineComponent component, SharedObjectTypeEnum.ObjectType type, SharedObjectSubtypeEnum.ObjectSubtype subtype)
        {
            Name = component.GetName();
            CreateDate = null;
            Type = SharedObjectTypeEnum.TypeToString(type);
            Subtype = SharedObjectSubtypeEnum.TypeToString(type, subtype);
            Schema = string.Empty;
            DatabaseName = null;
            Description = component.Description;
            // Uses the value of the first property named exactly SqlCommand, case-sensitive; no
            // properties, no such property or a null value all give an empty string.
            Definition = component.Properties?.FirstOrDefault(p => string.Equals(p.Name, "SqlCommand"))?.Value  ?? string.Empty;
            ModifyDate = null;
            FunctionType = null;
            Language = null;
            ExternalId = component.GetFullPath();
            base.Initialize();
        }
    }

}
