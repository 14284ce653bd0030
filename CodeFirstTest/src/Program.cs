/*
 * Seeds a database through Entity Framework code first: it makes the database be dropped and
 * recreated, then builds one company with two employees and saves them together.
 */
using DAL;
using Domain;
using System;

namespace CodeFirstTest
{
    class Program
    {
        static void Main(string[] args)
        {
            using (ManpowerEntities dbContext = new ManpowerEntities())
            {
                // The initializer runs on the context's first database use, so registering it
                // after creating the context still applies; each run wipes all existing data.
                System.Data.Entity.Database.SetInitializer<ManpowerEntities>(
                    new System.Data.Entity.DropCreateDatabaseAlways<ManpowerEntities>());

                Company company1 = new Company()
                {
                    CompanyName = "Company1"
                };

                // EmployedBy links both employees to company1, which relates them when saved.
                Employee employee1 = new Employee()
                {
                    FirstName = "Employee",
                    LastName = "1",
                    HireDate = DateTime.Now,
                    Address = "Address1",
                    EmployedBy = company1
                };

                Employee employee2 = new Employee()
                {
                    FirstName = "Employee",
                    LastName = "2",
                    HireDate = DateTime.Now,
                    Address = "Address2",
                    EmployedBy = company1
                };

                dbContext.Companies.Add(company1);
                dbContext.Employees.Add(employee1);
                dbContext.Employees.Add(employee2);
                // Writes all three added entities in one call.
                dbContext.SaveChanges();
            }
        }
    }
}
