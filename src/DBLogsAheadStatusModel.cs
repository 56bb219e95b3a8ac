/*
 * Tracks crawl progress for one log tree, keyed in MongoDB by its URL. The constructor sets both
 * indices to the same value, so a new record starting at 5000 has StartingIndex 5000 and
 * LastIndAdded 5000.
 */
using MongoDB.Bson.Serialization.Attributes;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("LogsAheadStatus")]
    public class DBLogsAheadStatusModel
    {
        [BsonId]
        public string TreeURL { get; set; } = string.Empty;

        public DBLogsAheadStatusModel()
        {
        }

        public DBLogsAheadStatusModel(string url, int starting)
        {
            StartingIndex = starting;
            LastIndAdded = starting;
            TreeURL = url;
        }

        public int LastIndAdded { get; set; }
        public int StartingIndex { get; set; }
        public int CrawlerType { get; set; }
    }
}
