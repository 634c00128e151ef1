/*
 * Contract that enumerates templates as an IEnumerable.
 */
using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal
{
    public interface ITemplatesExplorer
    {
        IEnumerable<ITemplate> List();
    }
}
