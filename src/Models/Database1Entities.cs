namespace MvcApplication4.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class Database1Entities : DbContext
    {
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Product>().HasOptional(p => p.Category).WithMany().HasForeignKey(p => p.Cid);
            modelBuilder.Entity<Product>().HasOptional(p => p.Brand).WithMany().HasForeignKey(p => p.Bid);
            modelBuilder.Entity<History>().HasOptional(h => h.Product).WithMany(p => p.Histories).HasForeignKey(h => h.Pid);
        }
    
        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<History> Histories { get; set; }
        public virtual DbSet<Product> Products { get; set; }
    }
}
