/*
 * Contract for inserting and deleting batches of ERD node column records; each call takes an
 * optional owner form and returns a bool.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Tools.ERD;

namespace Brivitro.App.Erd.Services
{
    public interface IErdNodeColumnManager
    {
        bool InsertErdNodeColumns(IEnumerable<NodeColumnDBObject> columns, Form owner = null);
        bool DeleteErdNodeColumns(IEnumerable<NodeColumnDBObject> columns, Form owner = null);
    }
}
