/*
 * Navigation entry for a glossary term, adding parent, type and type icon ids and the type title
 * to ObjectForMenuObject. Its type is always Term, and its display name is its Title.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A glossary entry as the navigation holds it; DatabaseId is its glossary.
    /// </summary>
    public class TermForMenuObject : ObjectForMenuObject
    {
        public int? ParentId { get; set; }
        public int? TypeIconId { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }

        public override SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Term;
        public override string DisplayName => Title;

        public override void Reload(IBaseMenuObject reloadedObject)
        {
            base.Reload(reloadedObject);
            // The four term fields are copied only when the reloaded object is also a
            // TermForMenuObject. Otherwise only base.Reload's work applies, and these keep their
            // old values.
            if (reloadedObject is TermForMenuObject term)
            {
                ParentId = term.ParentId;
                TypeIconId = term.TypeIconId;
                TypeId = term.TypeId;
                TypeTitle = term.TypeTitle;
            }
        }
    }
}
