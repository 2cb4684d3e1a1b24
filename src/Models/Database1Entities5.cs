/*
 * Entity Framework context for contact entries, bound to the Database1Entities5 connection string.
 * OnModelCreating throws, so the mapping must come from the connection string and not from
 * code-first.
 */
namespace MRDBmvc.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Database1Entities5 : DbContext
    {
        public Database1Entities5()
            : base("name=Database1Entities5")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<contacttable> contacttables { get; set; }
    }
}
