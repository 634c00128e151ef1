/*
 * Declares commands that update, insert and delete procedure parameters. The manual insert returns
 * a nullable id, and deletion works either by an int id array or by a single ObjectId.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Procedures
{
    public interface IParametersCommands
    {
        void UpdateParameterWithCustomFields(Parameter item, DbTransaction transaction = null);
        void DeleteParameters(int[] ids, DbTransaction transaction = null);
        void DeleteParameter(ObjectId id, DbTransaction transaction = null);
        int? InsertManualParameter(Parameter item, DbTransaction transaction = null);
        void UpdateManualParameter(Parameter item, DbTransaction transaction = null);
    }
}
