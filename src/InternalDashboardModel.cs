/*
 * Dashboard payload for internal certificates: two counts, the current findings, and four chart
 * series. Each series is a list of GraphValues, which pair a label with a count. For example, new
 * GraphValues("X", 12) is one labelled entry with a count of 12.
 */
using CTMon.Shared.Models;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class InternalDashboardModel
    {
        [JsonPropertyName("NumberOfEndpoints")]
        public int NumberOfEndpoints { get; set; }
        [JsonPropertyName("NumberOfCertificates")]
        public int NumberOfCertificates { get; set; }

        [JsonPropertyName("Vulnerabilities")]
        public List<DBVulnerabilityModel> Vulnerabilities { get; set; } = new List<DBVulnerabilityModel>();

        /// <summary>
        /// Each series starts as an empty list, so a dashboard with no certificates serializes
        /// empty arrays rather than nulls.
        /// </summary>
        [JsonPropertyName("CertificatesByKeyType")]
        public List<GraphValues> CertificatesByKeyType { get; set; } = new List<GraphValues>();
        [JsonPropertyName("CertificatesByProtocol")]
        public List<GraphValues> CertificatesByProtocol { get; set; } = new List<GraphValues>();
        [JsonPropertyName("CertificatesByTemplate")]
        public List<GraphValues> CertificatesByTemplate { get; set; } = new List<GraphValues>();
        [JsonPropertyName("CertificatesByIssuingCA")]
        public List<GraphValues> CertificatesByIssuingCA { get; set; } = new List<GraphValues>();

        public InternalDashboardModel()
        {
        }
    }

    public class GraphValues
    {
        [JsonPropertyName("TitleInfo")]
        public string TitleInfo { get; set; } = string.Empty; // certificate protocol, keytype etc
        [JsonPropertyName("NumberOfThings")]
        public int NumberOfThings { get; set; }

        public GraphValues()
        {
        }

        /// <summary>
        /// Stores the label and count unchanged, with no check for duplicate labels or negative
        /// counts.
        /// </summary>
        public GraphValues(string key, int numberOfThings)
        {
            TitleInfo = key;
            NumberOfThings = numberOfThings;
        }
    }
}
