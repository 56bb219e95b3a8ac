/*
 * Holds a directory object's ID, email and type under matching JSON names. The parameterless
 * constructor leaves all three empty so a deserializer can fill them.
 */
using System.Text.Json.Serialization;

namespace SSHManWeb.Shared.Models
{
    public class AADObjectModel
    {
        public AADObjectModel()
        {
        }

        public AADObjectModel(string objectID, string email, string objectType)
        {
            ObjectID = objectID;
            Email = email;
            ObjectType = objectType;
        }

        [JsonPropertyName("ObjectID")]
        public string ObjectID { get; set; } = string.Empty;

        [JsonPropertyName("Email")]
        public string Email { get; set; } = string.Empty;

        [JsonPropertyName("ObjectType")]
        public string ObjectType { get; set; } = string.Empty;
    }
}
