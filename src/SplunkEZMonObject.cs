/*
 * Turns a SIEMVulnModel into an event envelope whose members are named event, sourcetype, host and
 * fields, all in lowercase. The vulnerability text becomes the event, the domain becomes the host
 * and the caller's name becomes the sourcetype. SplunkFields repeats the remaining detail under
 * PascalCase names.
 */
using System;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class SplunkEZMonObject
    {
        /// <summary>
        /// The only constructor, so every envelope is built from an existing event; a null
        /// genericEvent throws on the first read.
        /// </summary>
        public SplunkEZMonObject(SIEMVulnModel genericEvent, string name)
        {
            Event = genericEvent.VulnerabilityFound;
            SourceType = name;
            Host = genericEvent.Domain;
            Fields = new SplunkFields(genericEvent);
        }

        [JsonPropertyName("event")]
        public string Event { get; set; }

        [JsonPropertyName("sourcetype")]
        public string SourceType { get; set; }

        [JsonPropertyName("host")]
        public string Host { get; set; }

        [JsonPropertyName("fields")]
        public SplunkFields Fields { get; set; }
    }

    public class SplunkFields
    {
        /// <summary>
        /// Copies seven fields but not VulnerabilityFound, which appears only as the envelope's
        /// event text.
        /// </summary>
        public SplunkFields(SIEMVulnModel genericEvent)
        {
            VulnerabilityID = genericEvent.VulnerabilityID;
            Domain = genericEvent.Domain;
            CertThumbprint = genericEvent.CertThumbprint;
            Details = genericEvent.Details;
            ExtraDomain = genericEvent.ExtraDomain;
            InternalDomain = genericEvent.InternalDomain;
            DateFound = genericEvent.DateFound;
        }

        [JsonPropertyName("VulnerabilityID")]
        public int VulnerabilityID { get; set; }

        [JsonPropertyName("Domain")]
        public string Domain { get; set; }

        [JsonPropertyName("CertThumbprint")]
        public string CertThumbprint { get; set; }

        [JsonPropertyName("Details")]
        public string Details { get; set; }

        [JsonPropertyName("ExtraDomain")]
        public string ExtraDomain { get; set; }

        [JsonPropertyName("InternalDomain")]
        public bool InternalDomain { get; set; }

        [JsonPropertyName("DateFound")]
        public DateTime DateFound { get; set; }
    }
}
