using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming
{
    /// <summary>
    /// Which parts a name generator puts into a name. Built by NameBuilder.
    /// </summary>
    public class NameOptions
    {
        /// <summary>
        /// Prefix the name with its documentation when it is not the current documentation.
        /// </summary>
        public bool Documentation { get; set; }

        /// <summary>
        /// Prefix the name with its schema where the documentation shows schemas.
        /// </summary>
        public bool Schema { get; set; }

        /// <summary>
        /// Show the schema even where the documentation does not.
        /// </summary>
        public bool SchowSchema { get; set; }

        /// <summary>
        /// Add the title to the name.
        /// </summary>
        public bool Title { get; set; }

        /// <summary>
        /// The documentation the name is shown in; null when there is none.
        /// </summary>
        public IDocumentation CurrentDocumentation { get; set; }
    }
}
