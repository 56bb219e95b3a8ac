/*
 * Carries a host name and its address as text for JSON transfer. Neither string has an
 * initializer, so both are null until set.
 */
using CTMon.Shared.Models;
using System.Net.Sockets;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class DNSResultModel
    {
        [JsonPropertyName("HostName")]
        public string HostName { get; set; }
        [JsonPropertyName("IPAddressToString")]
        public string IPAddressToString { get; set; }


        public DNSResultModel()
        {
        }
    }
}
