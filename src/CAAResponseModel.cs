/*
 * JSON result of a CAA check, holding text entries, the certificates that failed and an error
 * message.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class CAAResponseModel
    {
        [JsonPropertyName("Entries")]
        public List<string> Entries { get; set; } = new List<string>();

        [JsonPropertyName("FailedCerts")]
        public List<DBDomainChainModel> FailedCerts { get; set; } = new List<DBDomainChainModel>();

        [JsonPropertyName("ErrorText")]
        public string ErrorText { get; set; } = string.Empty;


        public CAAResponseModel() { }
        /// <summary>
        /// Sets only ErrorText, so Entries and FailedCerts stay as empty lists rather than null.
        /// </summary>
        public CAAResponseModel(string error)
        {
            ErrorText = error;
        }
    }
}
