/*
 * One row of a domain report table: issuer, dates, certificate length in days, and status flags.
 * Both dates default to local time through DateTime.Now, unlike the UTC defaults in the other
 * models. CertificateLengthDays is stored as given and is not computed from IssueDate and
 * ExpiryDate here.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class ReportDomainDetailsModel
    {
        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("Issuer")]
        public string Issuer { get; set; } = string.Empty;

        [JsonPropertyName("ExpiryDate")]
        public DateTime ExpiryDate { get; set; } = DateTime.Now;
        [JsonPropertyName("Vulnerable")]
        public bool Vulnerable { get; set; }

        public ReportDomainDetailsModel()
        {
        }
        [JsonPropertyName("WildCard")]
        public bool WildCard { get; set; }
        [JsonPropertyName("IsUp")]
        public bool IsUp { get; set; }
        [JsonPropertyName("IssueDate")]
        public DateTime IssueDate { get; set; } = DateTime.Now;
        [JsonPropertyName("CertificateLengthDays")]
        public int CertificateLengthDays { get; set; }
    }
}
