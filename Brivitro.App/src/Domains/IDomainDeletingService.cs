/*
 * Contract for deleting a batch of domains by their ids, with a WinForms owner form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Domains
{
    public interface IDomainDeletingService
    {
        bool DeleteDomains(IEnumerable<int> domainsIds, Form owner);
    }
}
