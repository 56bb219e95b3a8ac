/*
 * Mongo document keyed by a root domain and holding a list of entry strings. RootDomain is
 * nullable and has no default.
 */
using MongoDB.Bson.Serialization.Attributes;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class PreMadeCAARecordModel
    {
        [BsonId]
        public string? RootDomain { get; set; }
        public List<string> Entries { get; set; } = new List<string>();   

        public PreMadeCAARecordModel()
        {
        }
    }
}
