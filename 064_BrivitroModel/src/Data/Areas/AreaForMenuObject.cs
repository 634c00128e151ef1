using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Areas
{
    public class AreaForMenuObject : Progress.NavigationObjectWithProgress, IInitializable, IBaseMenuObject, IReloadableObject
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        public int Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public int DomainId { get; set; }
        public string DomainTitle { get; set; }
        public int? ParentAreaId { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.ObjectType.Area;
        public string DisplayName => Title;
        public string ParentName => DomainTitle;

        public bool MatchesSearch(string searchString)
        {
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public void Reload(IBaseMenuObject reloadedObject)
        {
            if (reloadedObject is not AreaForMenuObject area)
            {
                return;
            }

            Id = area.Id;
            Type = area.Type;
            Title = area.Title;
            DomainId = area.DomainId;
            DomainTitle = area.DomainTitle;
            ParentAreaId = area.ParentAreaId;
        }
    }
}
