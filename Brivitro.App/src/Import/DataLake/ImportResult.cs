using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;

namespace Brivitro.App.Import.DataLake
{
    /// <summary>
    /// What reading a set of import items gave: every model read, valid or not, and whether all
    /// items were read.
    /// </summary>
    public class ImportResult
    {
        public List<ObjectModel> ObjectModels { get; } = new List<ObjectModel>();

        public bool Success => ObjectModels.All(x => x.IsValid);

        public IEnumerable<string> Errors => ObjectModels.Where(x => !x.IsValid).Select(x => $"{x.Name}: {x.ErrorMessage}");
    }
}
