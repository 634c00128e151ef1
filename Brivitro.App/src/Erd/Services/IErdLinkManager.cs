/*
 * Contract for saving ERD diagram links singly or as a batch, inserting or updating each, with an
 * optional owner form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Tools.ERD.Diagram;

namespace Brivitro.App.Erd.Services
{
    public interface IErdLinkManager
    {
        bool InsertOrUpdateLink(Link link, Form owner = null);
        bool InsertOrUpdateLinks(IEnumerable<Link> links, Form owner = null);
    }
}
