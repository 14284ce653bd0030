/*
 * Maps an employee to the CompanyEmployees table with name checks; each one belongs to a company
 * through EmployedBy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Domain
{
	[Table("CompanyEmployees")]
	public class Employee
	{
		public int EmployeeId { get; set; }
		[MaxLength(50)]
		[Required]
		public string FirstName { get; set; }
		[Required]
		[MinLength(1)]
		public string LastName { get; set; }
		[DataType(DataType.Date)]
		public DateTime HireDate { get; set; }
		/// <summary>
		/// Held in memory only; Entity Framework never saves it.
		/// </summary>
		[NotMapped]
		public string Address { get; set; }
		public Company EmployedBy { get; set; }
	}
}
