/*
 * Entity Framework context for songs, bound to the Database1Entities17 connection string.
 * OnModelCreating throws, so the mapping must come from the connection string and not from
 * code-first conventions.
 */
namespace MRDBmvc.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Database1Entities17 : DbContext
    {
        public Database1Entities17()
            : base("name=Database1Entities17")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<song> songs { get; set; }
    }
}
