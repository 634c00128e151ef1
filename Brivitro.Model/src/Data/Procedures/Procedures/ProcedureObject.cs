/*
 * A procedure row that adds Definition text; its IInitializable implementation comes from the base
 * class, since none is declared here.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Procedures.Procedures
{
    public class ProcedureObject : Brivitro.Model.Data.Common.Objects.ExtendedBaseDataObjectWithCustomFields, IInitializable, Brivitro.Model.Data.Common.Interfaces.IDefinition
    {
        public string Definition { get; set; }
    }
}
