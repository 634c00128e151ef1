namespace Brivitro.Model.Data.Domain
{
    /// <summary>
    /// Extends ObjectWithLinkForDomainArea with two settable flags, both false until set.
    /// </summary>
    public class ObjectWithLinkForDomainAreaExtended : ObjectWithLinkForDomainArea
    {
        public bool LinkIsForAdding { get; set; }
        public bool LinkIsForDeleting { get; set; }
    }
}
