namespace Brivitro.App.Enums.UniqueConstraintType
{
    /// <summary>
    /// Kind of a key a column takes part in: primary or unique, read from the source or added by a
    /// user; NotSet when the column is in no key.
    /// </summary>
    public enum UniqueConstraintTypeEnum
    {
        NotSet,
        PK,
        PK_user,
        UK,
        UK_user
    }
}
