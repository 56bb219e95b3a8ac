/*
 * Tracks crawl progress for one log tree, keyed in MongoDB by its URL. It keeps no starting index,
 * and LastIndAdded begins at 0 until it is set.
 */
using SSHManWeb.Shared.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace CTMon.Shared.Models
{
    [BsonDiscriminator("LogsStatus")]
    public class DBLogsStatusModel
    {
        [BsonId]
        public string TreeURL { get; set; } = string.Empty;

        public DBLogsStatusModel()
        {
        }

        public DBLogsStatusModel(string url)
        {
            TreeURL = url;
        }

        public int LastIndAdded { get; set; }
        public int CrawlerType { get; set; }
    }
}
