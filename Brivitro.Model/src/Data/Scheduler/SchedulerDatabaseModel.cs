/*
 * A settable view of a database for the scheduler, covering connection, authentication, type and
 * custom-connector details, with no logic of its own.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Scheduler
{
    /// <summary>
    /// A repository database as the scheduler lists it, with the connection of the signed-in
    /// licence.
    /// </summary>
    public class SchedulerDatabaseModel : ISchedulerDatabaseModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Host { get; set; }

        public string User { get; set; }

        /// <summary>
        /// Records only whether a password is saved; the password itself is not held here.
        /// </summary>
        public bool PasswordSaved { get; set; }

        public AuthenticationType.AuthenticationTypeEnum AuthenticationType { get; set; }

        /// <summary>
        /// Type and class are nullable and may be unknown, while ObjectTypeEnum is not nullable.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; set; }

        public bool IsCustomConnector { get; set; }

        public string CustomConnectorFilePath { get; set; }

        public int? CustomConnectorId { get; set; }
    }
}
