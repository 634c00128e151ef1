/*
 * Leaf of the ORC schema tree: it yields exactly one Element row from its own Name and Type.
 * Containers overwrite a child's Name before calling it, so only top-level nodes keep their JSON
 * name.
 */
using System.Collections.Generic;
using AdfModels = Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema.Models
{
    public class OrcBaseColumn
    {
        public string? Type { get; set; }

		public string? Name { get; set; }

		public virtual IEnumerable<AdfModels.Column> GetColumnRows(int position, int level, string path)
        {
            return new List<AdfModels.Column>()
            {
                new AdfModels.Column(Name, Type, position, level, path, Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.Element)
            };
        }
    }
}
