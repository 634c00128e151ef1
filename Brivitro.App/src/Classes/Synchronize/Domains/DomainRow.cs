/*
 * Wraps a domain record as a synchronization row, filled from a command-parameter domain, from raw
 * values or from a DomainObject. Only the DomainObject constructor copies the workflow status and
 * builds a custom-field container. DatabaseClass is parsed on each read from Type plus a fixed
 * suffix, and explicit interface members expose the inherited Id and Description.
 */
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using System.Diagnostics;

namespace Brivitro.App.Classes.Synchronize.Domains;

[DebuggerDisplay("{Title} ({Id})")]
public class DomainRow : BasicRow, IHistorySaveable, IDescription, IExtendedSupportsCustomFieldsForExport
{
    public bool IsSelected { get; set; }
    /// <summary>
    /// A Type of "X" gives "X_DOMAIN"; a null Type gives just "_DOMAIN".
    /// </summary>
    private string FullType => Type + "_DOMAIN";
    public string Type { get; set; }
    public string DescriptionPlain { get; set; }
    public int? WorkflowStatusId { get; set; }
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Domain;
    public override SharedObjectTypeEnum.ObjectType? ObjectTypeValue => this.ObjectType;
    public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass
                => SharedDatabaseClassEnum.StringToType(this.FullType, true);

    public DomainRow(Brivitro.Data.Base.Commands.Parameters.Types.Domain domain)
    {
        this.Id = domain.Id;
        this.Title = domain.Title;
        this.Type = domain.Type;
        this.Description = domain.Description;
        this.DescriptionPlain = domain.DescriptionPlain;
    }

    public DomainRow(int id, string title, string type, string description, string descriptionPlain)
    {
        this.Id = id;
        this.Type = type;
        this.Title = title;
        this.Description = description;
        this.DescriptionPlain = descriptionPlain;
    }

    public DomainRow(DomainObject row, CustomFieldsSupport customFieldsSupport = null)
    {
        // With a null row nothing is copied, yet the custom-field container is still built using
        // whatever Id BasicRow left.
        if (row != null)
        {
            this.Id = row.Id;
            this.Type = row.Type;
            this.Title = row.Title;
            this.Description = row.Description;
            this.DescriptionPlain = row.DescriptionPlain;
            this.WorkflowStatusId = row.WorkflowStatusId;
        }

        // Built after Id is copied so the container is keyed by this row's Id.
        this.CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Domain, this.Id, customFieldsSupport);
        this.CustomFields.RetrieveCustomFields(row);
    }

    int IHistorySaveable.Id => this.Id;
    string IHistorySaveable.Description => this.Description;
    string IDescription.Description => this.Description;
    int IExtendedSupportsCustomFieldsForExport.Id => this.Id;
}
