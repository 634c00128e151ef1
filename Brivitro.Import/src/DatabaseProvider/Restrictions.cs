using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.DatabaseProvider
{
    /// <summary>
    /// Limits a query to the objects chosen for synchronization: Restriction holds the joined,
    /// quoted object names, and Type tells whether the names are the ones to read (In) or the ones
    /// to leave out (NotIn).
    /// </summary>
    public class Restrictions
    {
        public RestrictionType Type { get; set; }

        public string Restriction { get; set; }

        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }
    }
}
