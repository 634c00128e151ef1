using Brivitro.App.Forms;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// The glossaries as containers (adding one), the glossary's term types and term relationship
    /// types as loaded from the repository, and the icons that stand for terms.
    /// </summary>
    public class GlossaryClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Databases>, IContainerSupport
    {
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.Glossary;
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Glossary;

        public List<GlossaryTermTypes> TermTypes { get; private set; } = new List<GlossaryTermTypes>();

        public List<TermRelationshipTypeObject> TermRelationshipTypes { get; private set; } = new List<TermRelationshipTypeObject>();

        /// <summary>Small term icons; a term type's icon index is its IconId - 1.</summary>
        public static ImageList TermIconsSmall { get; } = CreateTermIcons();

        public GlossaryClassSupport(IMetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        private static ImageList CreateTermIcons()
        {
            var imageList = new ImageList();
            imageList.Images.Add(Resources.Resources.term_16);
            return imageList;
        }

        /// <summary>
        /// A new glossary needs only its title, which the container manager gives it.
        /// </summary>
        public IContainerData GetDataForNewContainer() => new BaseContainterData();

        /// <summary>Reads the term types and the term relationship types again.</summary>
        public void LoadTermRelationshipTypes()
        {
            TermTypes = StaticData.UnitOfWork.GlossaryTermTypes.GetAll().OrderBy(x => x.Sort).ToList();
            TermRelationshipTypes = StaticData.UnitOfWork.TermRelationship.GetTermRelationshipTypes();
        }

        /// <summary>
        /// One "Add" button per term type; the button's Tag holds its term type. In a submenu (already
        /// titled "Add ...") the caption is the type alone, elsewhere "Add" and the type.
        /// </summary>
        public BarButtonItem[] GetTermTypesBarButtonItems(BarManager barManager, ItemClickEventHandler itemClickEventHandler, bool isSubMenu = false)
        {
            var items = new List<BarButtonItem>();
            foreach (var termType in TermTypes)
            {
                var item = new BarButtonItem(barManager, (isSubMenu ? string.Empty : "Add ") + TermTypeObject.GetTitleAsSuffixWord(termType.Title))
                {
                    Tag = termType,
                    Glyph = GetAddTermIcon(termType.IconId, true)
                };
                item.ItemClick += itemClickEventHandler;
                items.Add(item);
            }
            return items.ToArray();
        }

        /// <summary>
        /// Starts adding a term related to the given term once unsaved changes are settled. The
        /// term relationship editor is not part of the program yet, so nothing opens after that.
        /// </summary>
        public void StartAddingTermRelatedTerm(int termId, int? relatedTermId, Form owner)
        {
            metadataEditorUserControl?.ContinueAfterPossibleChanges();
        }

        public static Bitmap GetTermIcon(int? iconId, bool small)
        {
            return small ? Resources.Resources.term_16 : Resources.Resources.term_32;
        }

        public static Bitmap GetTermIcon(string termTypeTitle, bool small)
        {
            var termType = BrivitroDesktop.GlossarySupport?.TermTypes.FirstOrDefault(x => x.Title == termTypeTitle);
            return GetTermIcon(termType?.IconId, small);
        }

        public static Bitmap GetAddTermIcon(int? iconId, bool small)
        {
            return small ? Resources.Resources.term_add_16 : Resources.Resources.term_add_32;
        }
    }
}
