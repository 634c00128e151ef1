namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// The state of a documented object in the repository, stored as a one-letter code; "D" marks
    /// an object that was deleted from its source.
    /// </summary>
    public static class ObjectStatusEnum
    {
        public enum ObjectStatus
        {
            Deleted
        }

        /// <summary>
        /// The stored code of a status ("D" for deleted); null for a status without a code.
        /// </summary>
        public static string StatusToShortString(ObjectStatus status)
        {
            switch (status)
            {
                case ObjectStatus.Deleted:
                    return "D";
                default:
                    return null;
            }
        }
    }
}
