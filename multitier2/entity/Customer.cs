/*
 * Holds one Customers row as CustomerDac reads and writes it. Password is an int and Mobile a
 * long, matching the conversions CustomerDac applies to those columns.
 */
using System;

namespace entity
{
    public class Customer
    {
        public int CustomerID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public long Mobile { get; set; }
        public string Address { get; set; }
        public DateTime BirthDate { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public int Password { get; set; }
        public bool IsActive { get; set; }
        public string picture { get; set; }
    }
}
