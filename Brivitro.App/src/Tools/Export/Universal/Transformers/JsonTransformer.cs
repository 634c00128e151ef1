/*
 * Exports a repository model as JSON through a storage. Export first builds the whole menu tree
 * and writes it to the menu file, collecting every item in depth-first order during the same
 * recursive walk. It then writes one object file per distinct item id, using CreateObject, which
 * uses reflection to find an object class by the item's class name. Progress starts at 0 and rises
 * per item, and cancellation is checked before each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Storage;
using Brivitro.App.Tools.Export.Universal.Transformers.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers
{
    /// <summary>
    /// Exports a repository (the options of the export, an IRepositoryModel) as JSON data: the
    /// menu tree in data/menu.json and every object of the tree in data/objects/{id}.json. An
    /// item's object form is the class of Transformers.Json.Objects with the item's name whose
    /// constructor takes the item; items without one (such as documentations) have no file.
    /// </summary>
    public class JsonTransformer : ITemplateTransformer
    {
        public const string MENU_FILE = "data/menu.json";
        public const string OBJECTS_FOLDER = "data/objects/";

        /// <summary>
        /// Scanned once per process: every non-abstract type in this assembly whose namespace
        /// starts with the namespace of IObject followed by ".Objects". Deeper namespaces match
        /// too, since only the prefix is compared.
        /// </summary>
        private static readonly Type[] objectTypes = typeof(JsonTransformer).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && t.Namespace != null && t.Namespace.StartsWith(typeof(IObject).Namespace + ".Objects", StringComparison.Ordinal))
            .ToArray();

        public void Export(ITemplate template, IStorage destination, IProgressTracker progress = null, object options = null)
        {
            // The options must be the repository model. This is checked before destination, so a
            // call missing both reports the options.
            var repositoryModel = options as IRepositoryModel
                ?? throw new ArgumentException("The JSON export needs the repository model as its options.", nameof(options));
            ArgumentNullException.ThrowIfNull(destination);

            progress?.Report("Preparing the menu...", 0);
            var root = new Json.MenuTree.Repository(repositoryModel, null);
            var items = new List<IMenuTreeItem>();
            // Fills items as a side effect, so items is complete only after the menu is built.
            var menu = ToMenuJson(root, items);
            // The menu file is written before any object file.
            destination.WriteText(MENU_FILE, menu.ToString(Formatting.None));

            var written = new HashSet<string>();
            for (int i = 0; i < items.Count; i++)
            {
                if (progress?.IsCancellationRequested == true)
                {
                    throw new OperationCanceledException();
                }

                var item = items[i];
                // An id met again elsewhere in the tree is written only once. Skipped duplicates
                // report no progress.
                if (!written.Add(item.Id))
                {
                    continue;
                }

                var jsonObject = CreateObject(item);
                if (jsonObject != null)
                {
                    destination.WriteText(OBJECTS_FOLDER + item.Id + ".json", JsonConvert.SerializeObject(jsonObject, Formatting.None));
                }
                // Gives the percentage of items processed, truncated: with 3 items, the first
                // reports 33 and the last reports 100.
                progress?.Report($"Exporting {item.MenuName}", (int)(100.0 * (i + 1) / items.Count));
            }
        }

        /// <summary>
        /// Adds the item before its children, which gives depth-first preorder. MenuChildren is
        /// read once. A null result leaves out the children key, while an empty one gives an empty
        /// array. column_names is null when the item has no column names.
        /// </summary>
        private static JObject ToMenuJson(IMenuTreeItem item, List<IMenuTreeItem> items)
        {
            items.Add(item);
            var children = item.MenuChildren?.ToList();
            var json = new JObject
            {
                ["id"] = item.Id,
                ["object_id"] = item.ObjectId,
                ["menu_type"] = item.MenuType,
                ["menu_subtype"] = item.MenuSubtype,
                ["is_user_defined"] = item.IsUserDefined,
                ["name"] = item.MenuName,
                ["column_names"] = item.ColumnNames == null ? null : new JArray(item.ColumnNames.ToArray())
            };
            if (children != null)
            {
                json["children"] = new JArray(children.Select(child => ToMenuJson(child, items)));
            }
            return json;
        }

        /// <summary>
        /// The object form of the item, or null when it has none.
        /// </summary>
        internal static object CreateObject(IMenuTreeItem item)
        {
            // Matches on the simple class name only. A MenuTree.Table item looks for an object
            // class named Table with a single-parameter constructor, public or not, that accepts
            // the item's type, and the first such constructor found is invoked. Without a match
            // the result is null and no file is written.
            var itemType = item.GetType();
            foreach (var objectType in objectTypes.Where(t => t.Name == itemType.Name))
            {
                var constructor = objectType.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(itemType));
                if (constructor != null)
                {
                    return constructor.Invoke(new object[] { item });
                }
            }
            return null;
        }
    }
}
