using System.Collections.Generic;

namespace Brivitro.App.Classes
{
    /// <summary>
    /// A grid's column layout as the user left it.
    /// </summary>
    public class UserViewInfo
    {
        public string ViewName { get; set; }

        public List<UserColumnInfo> UserColumns { get; set; } = new List<UserColumnInfo>();
    }
}
