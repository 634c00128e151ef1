/*
 * Pairs one Column with the data link objects attached to it.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Glossary;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ColumnWithDataLinks
{
    public Column Column { get; set; }
    public IEnumerable<DataLinkObjectBase> DataLinks { get; set; }
}
