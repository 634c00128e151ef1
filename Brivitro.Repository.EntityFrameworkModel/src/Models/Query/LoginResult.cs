/*
 * Holds a login's user name, login, key and role names.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class LoginResult
    {
        /// <summary>
        /// Roles starts empty, not null, so callers can enumerate it at once.
        /// </summary>
        public LoginResult()
        {
            Roles = new List<string>();
        }
        public string UserName { get; set; }
        public string Login { get; set; }
        public string Key { get; set; }
        public IList<string> Roles { get; set; }
    }
}
