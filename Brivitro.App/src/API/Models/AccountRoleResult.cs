/*
 * Reads a role code from JSON and maps it to the role enum whenever accessed.
 */
using Brivitro.App.API.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.API.Models
{
    public class AccountRoleResult
    {
        [JsonProperty("role_code")] public string RoleCode { get; set; }
        [JsonIgnore] public AccountRoleEnum.AccountRole RoleValue => AccountRoleEnum.GetValue(RoleCode);
    }
}
