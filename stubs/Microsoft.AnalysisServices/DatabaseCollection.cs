// Stand-in for the Microsoft.AnalysisServices package: the databases of a server.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AnalysisServices
{
    public class DatabaseCollection
    {
        /// <summary>
        /// Never filled in this stub, so FindByName always returns null; the real collection holds
        /// the server's databases.
        /// </summary>
        private readonly List<Database> databases = new List<Database>();

        public int Count => databases.Count;

        public Database FindByName(string name)
        {
            return databases.FirstOrDefault(database => string.Equals(database.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
