/*
 * Holds one discovered subdomain and the time it was added. DateAdded defaults to the current UTC
 * time unless the two-argument constructor supplies a date.
 */
namespace CTMon.Shared.Models
{
    public class DBSubdomainDetailsModel
    {
        public DateTime DateAdded { get; set; } = DateTime.UtcNow;

        public string Subdomain { get; set; }= string.Empty;

        public DBSubdomainDetailsModel()
        {
        }

        public DBSubdomainDetailsModel(string subdomain)
        {
            Subdomain = subdomain;  
        }

        public DBSubdomainDetailsModel(string subdomain, DateTime date)
        {
            Subdomain = subdomain;
            DateAdded = date;
        }
    }
}
