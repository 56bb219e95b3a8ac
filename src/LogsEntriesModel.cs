/*
 * Binds the body of a certificate transparency get-entries response. Each entry's leaf_input and
 * extra_data are kept as the base64 strings received, not decoded.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class LogsEntriesModel
    {
        /// <summary>
        /// Defaults to a zero-length array, so a body without "entries" gives an empty array rather
        /// than null.
        /// </summary>
        [JsonPropertyName("entries")]
        public Entry[] Entries { get; set; } = new Entry[0];
    }

    public class Entry
    {
        [JsonPropertyName("leaf_input")]
        public string LeafInput { get; set; } = string.Empty;
        [JsonPropertyName("extra_data")]
        public string ExtraData { get; set; } = string.Empty;
    }

}
