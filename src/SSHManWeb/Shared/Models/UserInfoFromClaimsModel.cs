/*
 * Holds the tenant ID and user name read from claims. The tests pass it to record constructors as
 * the source of tenant and requester.
 */
using System.Text.Json.Serialization;

namespace SSHManWeb.Shared.Models
{
    public class UserInfoFromClaimsModel
    {
        public UserInfoFromClaimsModel()
        {
        }

        [JsonPropertyName("TenantId")]
        public string TenantId { get; set; } = string.Empty;

        [JsonPropertyName("UserName")]
        public string UserName { get; set; } = string.Empty;
    }
}
