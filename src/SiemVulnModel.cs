/*
 * Carries one vulnerability event in the shape sent to a SIEM, built either empty for
 * deserialization or from a stored DBVulnerabilityModel.
 */
using System;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class SIEMVulnModel
    {
        public SIEMVulnModel()
        {
        }

        /// <summary>
        /// Copies six fields from the stored record. VulnerabilityID and InternalDomain are not
        /// copied and stay at 0 and false until the caller sets them.
        /// </summary>
        public SIEMVulnModel(DBVulnerabilityModel vulnerability)
        {
            Domain = vulnerability.Domain;
            VulnerabilityFound = vulnerability.VulnerabilityFound;
            CertThumbprint = vulnerability.CertThumbprint;
            Details = vulnerability.Details;
            ExtraDomain = vulnerability.ExtraDomain;
            DateFound = vulnerability.DateFound;
        }

        [JsonPropertyName("VulnerabilityID")]
        public int VulnerabilityID { get; set; }

        [JsonPropertyName("Domain")]
        public string Domain { get; set; } = string.Empty;

        [JsonPropertyName("VulnerabilityFound")]
        public string VulnerabilityFound { get; set; } = string.Empty;

        [JsonPropertyName("CertThumbprint")]
        public string CertThumbprint { get; set; } = string.Empty;

        [JsonPropertyName("Details")]
        public string Details { get; set; } = string.Empty;

        [JsonPropertyName("ExtraDomain")]
        public string ExtraDomain { get; set; } = string.Empty;

        [JsonPropertyName("InternalDomain")]
        public bool InternalDomain { get; set; }

        /// <summary>
        /// Defaults to the UTC time of construction; the converting constructor overwrites it with
        /// the stored date.
        /// </summary>
        [JsonPropertyName("DateFound")]
        public DateTime DateFound { get; set; } = DateTime.UtcNow;
    }
}
