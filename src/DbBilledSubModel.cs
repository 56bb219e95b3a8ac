/*
 * MongoDB billing record with a random GUID key, holding tenant and subscription ids, an endpoint
 * count, and a month and year.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;

namespace CTMon.Shared.Models
{

    [BsonDiscriminator("BilledSubscriptions")]
    public class DBBilledSubModel
    {
        public DBBilledSubModel() { }

        public DBBilledSubModel(DBSubscriptionModel sub)
        {
            TenantID = sub.TenantID;
            SubID = sub.SubscriptionId;
        }
        [BsonId]
        public string ID { get; set; } = Guid.NewGuid().ToString();

        public string TenantID { get; set; } = null!;

        public string SubID { get; set; } = null!;

        public int Endpoints { get; set; }

        /// <summary>
        /// Month and Year are each read from the local clock at construction. The copying
        /// constructor leaves them unchanged, and Endpoints stays at 0.
        /// </summary>
        public int Month { get; set; } = DateTime.Now.Month;

        public int Year { get; set; } = DateTime.Now.Year;


    }

}
