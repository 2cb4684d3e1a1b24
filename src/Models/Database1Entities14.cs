/*
 * Entity Framework context for registered users, bound to the Database1Entities14 connection
 * string. OnModelCreating throws, so the model must come from the mapping that the connection
 * string names, not from code-first conventions.
 */
namespace MRDBmvc.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Database1Entities14 : DbContext
    {
        public Database1Entities14()
            : base("name=Database1Entities14")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<registertable> registertables { get; set; }
    }
}
