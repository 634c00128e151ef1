using System.Collections.Generic;
using Brivitro.Model.Data.Glossary;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A column together with its solmetra.
/// </summary>
public class ColumnWithSolmeTra
{
    public Column Column { get; set; }
    public IEnumerable<DataLinkObjectBase> SolmeTra { get; set; }
}
