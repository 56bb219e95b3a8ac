/*
 * A URL record with its CNAME, stored in Mongo with the URL as _id, so there is at most one
 * document per URL. The display-model constructor copies all six values across so an edited
 * display row can be saved back.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("VulnerableURLs")]
    public class DBVulnerableURLModel
    {
        [BsonId]
        [JsonPropertyName("URL")]
        public string URL { get; set; } = string.Empty;

        [JsonPropertyName("CNAME")]
        public string CNAME { get; set; } = string.Empty;

        [JsonPropertyName("SalesPerson")]
        public string SalesPerson { get; set; } = string.Empty;

        /// <summary>
        /// The flags are nullable, so a null read from storage or JSON is kept as null. New
        /// instances start at false.
        /// </summary>
        [JsonPropertyName("Ignored")]
        public bool? Ignored { get; set; } = false;

        [JsonPropertyName("Dibs")]
        public bool? Dibs { get; set; } = false;

        [JsonPropertyName("Created")]
        public bool? Created { get; set; } = false;

        public DBVulnerableURLModel() { }

        public DBVulnerableURLModel(string url, string cname)
        {
            URL = url;  
            CNAME = cname;   
        }

        public DBVulnerableURLModel(VulnURLDisplayModel dBVulnerable)
        {
            URL = dBVulnerable.URL;
            CNAME = dBVulnerable.CNAME;
            SalesPerson = dBVulnerable.SalesPerson;
            Ignored = dBVulnerable.Ignored;
            Dibs = dBVulnerable.Dibs;
            Created = dBVulnerable.Created;
        }
    }
}
