using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A row that can show its name formatted for the user, and tells where it came from.
    /// </summary>
    public interface IBasicDataExtended : Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        string NameFormatted { get; }

        UserTypeEnum.UserType Source { get; }
    }
}
