/*
 * Contract for duplicating an ERD diagram from an old area id to a new one.
 */
using System.Windows.Forms;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.ERD;

namespace Brivitro.App.Erd.Services;

public interface IErdDuplicationService
{
    /// <summary>
    /// The new area id comes before the old one.
    /// </summary>
    void DuplicateErdDiagram(int newAreaId, int oldAreaId);
}
