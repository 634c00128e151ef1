/*
 * Root node of the export menu tree, built over a repository model. Its children are built again
 * on each MenuChildren read. There is one folder each for business domains, data domains,
 * glossaries and documentations, and a folder is added only when the model has such items.
 * DataConverter.ToMenuTree produces each folder's children, and the folders are then sorted by
 * their Order.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Repository : IMenuTreeItem
    {
        internal IRepositoryModel Model { get; set; }
        public IMenuTreeItem Parent { get; private set; }
        /// <summary>
        /// Id is the fixed type string, and each folder Id appends a suffix to it. For example, the
        /// glossaries folder gets "repository" plus "bg", giving "repositorybg".
        /// </summary>
        public string Id => EXPORT_TYPE_STRING;
        public string ObjectId => Id;
        public string MenuType => EXPORT_TYPE_STRING;
        public string MenuSubtype => null;
        public bool IsUserDefined => false;
        public string MenuName => "Repository";
        public IEnumerable<string> ColumnNames => null;
        /// <summary>
        /// Each read calls Children again, which builds new folders and reruns
        /// DataConverter.ToMenuTree for every group.
        /// </summary>
        public IEnumerable<IMenuTreeItem> MenuChildren => Children();
        public const string EXPORT_TYPE_LABEL = "repository";
        public const string EXPORT_TYPE_STRING = "repository";

        public Repository(IRepositoryModel model, IMenuTreeItem parent)
        {
            Model = model;
            Parent = parent;
        }
        private IEnumerable<IMenuTreeItem> Children()
        {
            var result = new List<IMenuTreeItem>();

            // Domains are split by DatabaseClass into two folders. A null Domains collection, or
            // no domain of a given class, skips that folder.
            var businessDomainsModels = Model.Domains?.Where(x=>x.DatabaseClass == SharedDatabaseClassEnum.DatabaseClass.BusinessDomain);
            if (businessDomainsModels != null && businessDomainsModels.Any())
            {
                // The converted domain items get this repository as their parent rather than the
                // folder that holds them.
                var businessDomains = new BusinessDomains(this)
                {
                    Id = Id + "business_domain",
                    ObjectId = Id + "business_domain",
                    MenuType = "business_domains",
                    MenuName = "Business Domains",
                    ColumnNames = null,
                    MenuChildren = DataConverter.ToMenuTree(businessDomainsModels, this),
                    Order = 0
                };
                result.Add(businessDomains);
            }
            var dataDomainsModels = Model.Domains?.Where(x=>x.DatabaseClass == SharedDatabaseClassEnum.DatabaseClass.DataDomain);
            if (dataDomainsModels != null && dataDomainsModels.Any())
            {
                var dataDomains = new DataDomains(this)
                {
                    Id = Id + "data_domain",
                    ObjectId = Id + "data_domain",
                    MenuType = "data_domains",
                    MenuName = "Data Domains",
                    ColumnNames = null,
                    MenuChildren = DataConverter.ToMenuTree(dataDomainsModels, this),
                    Order = 1
                };
                result.Add(dataDomains);
            }
            // A null or empty glossary collection, like a null or empty documentation collection,
            // produces no folder.
            if(Model.Glossaries != null && Model.Glossaries.Count > 0)
            {
                var glossaries = new Folders.Glossaries(this)
                {
                    Id = Id + "bg",
                    ObjectId = Id + "bg",
                    MenuType = "glossaries",
                    MenuName = "Glossaries",
                    ColumnNames = null,
                    MenuChildren = DataConverter.ToMenuTree(Model.Glossaries, this),
                    Order = 2
                };
                result.Add(glossaries);
            }
            if(Model.Documentations != null && Model.Documentations.Count > 0)
            {
                var apps = new Documentations(this)
                {
                    Id = Id + "d",
                    ObjectId = Id + "d",
                    MenuType = "data_sources", //not a mistake, docs are data sources
                    MenuName = "Data Sources",
                    ColumnNames = null,
                    MenuChildren = DataConverter.ToMenuTree(Model.Documentations, this),
                    Order = 3
                };
                result.Add(apps);
            }
            // Sorting by Order gives business domains, then data domains, glossaries and
            // documentations. The cast to IMenuTreeFolder yields a null key for any item that does
            // not implement it, and a null key sorts before every Order value.
            result = result.OrderBy(x => (x as IMenuTreeFolder)?.Order).ToList();
            return result;
        }
    }
}
