/*
 * Models a business and its staff; Employee.EmployedBy links each employee back to one company.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Domain
{
	public class Company
	{
		public int CompanyId { get; set; }
		public string CompanyName { get; set; }
		public ICollection<Employee> Employees { get; set; }
	}
}
