/*
 * Presents a stored vulnerable URL record together with a root domain supplied by the caller.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class VulnURLDisplayModel
    {
        public VulnURLDisplayModel()
        {

        }

        /// <summary>
        /// Copies five stored fields, while RootDomain comes only from the root argument. A null
        /// dBVulnerable throws on the first read.
        /// </summary>
        public VulnURLDisplayModel(DBVulnerableURLModel dBVulnerable, string root)
        {
            URL = dBVulnerable.URL;
            CNAME = dBVulnerable.CNAME;
            SalesPerson = dBVulnerable.SalesPerson;
            Ignored = dBVulnerable.Ignored;
            Dibs = dBVulnerable.Dibs;
            Created = dBVulnerable.Created;
            RootDomain = root;
        }

        [JsonPropertyName("URL")]
        public string URL { get; set; } = string.Empty;

        [JsonPropertyName("CNAME")]
        public string CNAME { get; set; } = string.Empty;

        [JsonPropertyName("SalesPerson")]
        public string SalesPerson { get; set; } = string.Empty;

        [JsonPropertyName("RootDomain")]
        public string RootDomain { get; set; } = string.Empty;

        /// <summary>
        /// These nullable flags start as false rather than null, so a freshly built model has
        /// Ignored, Dibs and Created all false until values are copied or deserialized.
        /// </summary>
        [JsonPropertyName("Ignored")]
        public bool? Ignored { get; set; } = false;

        [JsonPropertyName("Dibs")]
        public bool? Dibs { get; set; } = false;

        [JsonPropertyName("Created")]
        public bool? Created { get; set; } = false;
    }
}
