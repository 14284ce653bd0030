/*
 * Integration tests for ManpowerEntities on a MySQL database rebuilt from the model: they check
 * the rows a separate program stores, that invalid entities are rejected before anything is
 * written, and how the company tables and their columns are mapped.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using DAL;
using Domain;
using Xunit;

public class ManpowerTests
{
    public ManpowerTests()
    {
        // DropCreateDatabaseAlways drops and recreates the schema when a context initializes the
        // database, so the tests do not depend on data left from earlier runs.
        Database.SetInitializer(new DropCreateDatabaseAlways<ManpowerEntities>());
    }

    [Fact]
    public void ProgramStoresCompany1WithTwoEmployees()
    {
        // Runs the CodeFirstTest assembly's entry point inside this app domain, so the test reads
        // back what it saved.
        AppDomain.CurrentDomain.ExecuteAssemblyByName("CodeFirstTest");
        using (var db = new ManpowerEntities())
        {
            var company = db.Companies.Include(c => c.Employees).Single(c => c.CompanyName == "Company1");
            Assert.Equal(new[] { "1", "2" }, company.Employees.Select(e => e.LastName).OrderBy(n => n));
        }
    }

    [Fact]
    public void RefusesRecordsThatBreakARule()
    {
        using (var db = new ManpowerEntities())
        {
            db.Employees.Add(new Employee { FirstName = "Eve", LastName = "", EmployedBy = new Company { CompanyName = "Void" } });
            db.Companies.Add(new Company { CompanyName = new string('x', 51) });
            // Validation fails for two entities, so SaveChanges inserts none of the added objects,
            // including the Void company.
            var refused = Assert.Throws<DbEntityValidationException>(() => db.SaveChanges());
            Assert.Equal(2, refused.EntityValidationErrors.Count());
        }
        using (var db = new ManpowerEntities())
        {
            Assert.False(db.Companies.Any(c => c.CompanyName == "Void" || c.CompanyName.Length > 50));
        }
    }

    [Fact]
    public void MapsTablesAndColumns()
    {
        using (var db = new ManpowerEntities())
        {
            var columns = db.Database.SqlQuery<string>(
                "SELECT CONVERT(CONCAT_WS(' ', TABLE_NAME, COLUMN_NAME, COLUMN_TYPE, CHARACTER_SET_NAME) USING utf8mb4) FROM information_schema.COLUMNS"
                + " WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME LIKE 'Compan%' ORDER BY 1").ToList();
            // CompanyName is stored as the Name column, and employees are stored in the
            // CompanyEmployees table.
            Assert.Equal(new[] {
                "Companies CompanyId int(11)", "Companies Name varchar(50) utf8mb4",
                "CompanyEmployees EmployedBy_CompanyId int(11)", "CompanyEmployees EmployeeId int(11)",
                "CompanyEmployees FirstName varchar(50) utf8mb4", "CompanyEmployees HireDate datetime",
                "CompanyEmployees LastName varchar(1000) utf8mb4" }, columns);
        }
    }
}
