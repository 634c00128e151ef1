using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// A grid row that can be offered descriptions used for the same name in other objects.
    /// </summary>
    public interface IObjectWithSuggestedDescriptions
    {
        /// <summary>
        /// What the suggestions are matched by (the name of a column, the value of a lookup value ...).
        /// </summary>
        string IdentifierForSuggestedDescriptions { get; }

        /// <summary>
        /// The suggestions by field name ("description", custom field names), compared case-insensitively.
        /// </summary>
        Dictionary<string, List<string>> SuggestedDescriptions { get; }
    }
}
