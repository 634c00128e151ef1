using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Documentations
{
    public class DocumentationForMenuObject : Progress.NavigationObjectWithProgress, IInitializable, IBaseMenuObject, IReloadableObject
    {
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Class { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        /// <summary>
        /// A documentation is identified by its database id.
        /// </summary>
        public int Id => DatabaseId;
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass => SharedDatabaseClassEnum.StringToType(Class, true);
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType => SharedDatabaseTypeEnum.StringToType(Type);
        /// <summary>
        /// Glossary or Database, after the documentation's class.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum =>
            SharedDatabaseClassEnum.GetDatabaseClassObjectType(DatabaseClass) ?? SharedObjectTypeEnum.ObjectType.Database;
        public string DisplayName => Title;
        public string ParentName => null;

        public bool MatchesSearch(string searchString)
        {
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public void Reload(IBaseMenuObject reloadedObject)
        {
            if (reloadedObject is not DocumentationForMenuObject documentation)
            {
                return;
            }

            DatabaseId = documentation.DatabaseId;
            Title = documentation.Title;
            Type = documentation.Type;
            Class = documentation.Class;
        }
    }
}
