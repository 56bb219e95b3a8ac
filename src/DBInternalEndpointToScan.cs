/*
 * Describes one internal endpoint, given by host name or IP address, that an agent scans for a
 * tenant on a named network, together with the ports it has already scanned. ID becomes the BSON
 * _id, and the JSON keys match the property names.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DBInternalEndpointToScan
    {
        /// <summary>
        /// Each instance starts with a fresh random GUID string, so a new endpoint has a key before
        /// anything assigns one.
        /// </summary>
        [BsonId]
        [JsonPropertyName("ID")]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        [JsonPropertyName("TenantID")]
        public string TenantID { get; set; } = string.Empty;

        [JsonPropertyName("AgentID")]
        public string AgentID { get; set; } = string.Empty;

        [JsonPropertyName("NetworkName")]
        public string NetworkName { get; set; } = string.Empty;

        [JsonPropertyName("Endpoint")]
        public string Endpoint { get; set; } = string.Empty;

        [JsonPropertyName("IPAddress")]
        public string IPAddress { get; set; } = string.Empty;

        [JsonPropertyName("ScannedPorts")]
        public List<ScanPortModel> ScannedPorts { get; set; } = new List<ScanPortModel>();

        public DBInternalEndpointToScan()
        {
        }
    }
}
