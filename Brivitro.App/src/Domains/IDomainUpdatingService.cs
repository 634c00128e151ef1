/*
 * Contract for changing domains: full updates from either a DomainObjectWithoutDescription or a
 * DomainRow with an optional owner form, plus bulk type and workflow status changes and a single
 * title change.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize.Domains;
using Brivitro.Model.Data.Domain;

namespace Brivitro.App.Domains;

public interface IDomainUpdatingService
{
    bool UpdateDomain(DomainObjectWithoutDescription domain, Form owner = null);
    bool UpdateDomain(DomainRow domain, Form owner = null);
    void UpdateDomainsType(int[] domainsIds, string newType);
    void UpdateDomainsWorkflowStatus(List<int> domainsIds, int newWorkflowStatusId);
    void UpdateDomainTitle(int domainId, string newTitle);
}
