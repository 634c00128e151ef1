/*
 * Groups the tables of one app with the associations that link them; AppObject holds one of these.
 */
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models;

public class AppTablesInfo
{
    public List<AppTableItem> Tables { get; set; }
    public List<AppTableAssociationItem> Associations { get; set; }
}
