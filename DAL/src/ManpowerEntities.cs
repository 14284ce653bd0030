/*
 * Builds the Entity Framework model for companies and employees. OnModelCreating registers a
 * convention that stores strings as varchar, registers an Employee configuration class, and maps
 * Company names to a required column called "Name" of at most 50 characters.
 */
using System.Data.Entity;
using Domain;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace DAL
{
    public class ManpowerEntities : DbContext
    {
        public DbSet<Company> Companies { get; set; }

        public DbSet<Employee> Employees { get; set; }

        /// <summary>
        /// Entity Framework uses "Manpower" as the name of a connection string in the config file,
        /// or as the database name if no such entry exists.
        /// </summary>
        public ManpowerEntities()
            :base("Manpower")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Applies to every string property in the model, so strings become varchar rather than
            // nvarchar unless a mapping sets another type.
            modelBuilder.Conventions.Add(new MakeAllStringsVarcharConvention());

            modelBuilder.Configurations.Add(new EmployeeTypeConfiguration());

            // Required with HasMaxLength(50), the column is non-nullable varchar(50).
            modelBuilder.Entity<Domain.Company>().Property(c => c.CompanyName).IsRequired().HasMaxLength(50).HasColumnName("Name");

            modelBuilder.Entity<Domain.Employee>().Property(e => e.FirstName).HasColumnType("varchar").IsRequired();
            modelBuilder.Entity<Domain.Employee>().Property(e => e.LastName).HasColumnType("varchar").IsRequired();
        }
    }

    public class EmployeeTypeConfiguration : EntityTypeConfiguration<Domain.Employee>
    {
        public EmployeeTypeConfiguration()
        {
            this.Property(e => e.FirstName).HasColumnType("varchar").IsRequired();
            this.Property(e => e.LastName).HasColumnType("varchar").IsRequired();
        }
    }

    /// <summary>
    /// Lightweight convention: the constructor sets a rule that runs against all string properties
    /// when the model is built.
    /// </summary>
    public class MakeAllStringsVarcharConvention : Convention
    {
        public MakeAllStringsVarcharConvention()
            {
                Properties<string>().Configure(c => c.HasColumnType("varchar"));
            }
    }
}
