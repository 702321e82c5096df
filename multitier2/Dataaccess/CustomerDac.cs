/*
 * Reads, inserts, updates and deletes Customers rows through DacHelper. It copies columns into
 * Customer fields by name and converts the numeric, date and flag columns to their CLR types.
 */
using System;
using System.Data;
using entity;

namespace Dataaccess
{
    public class CustomerDac
    {
        public DataTable SelectAllCustomer()
        {
            return DacHelper.Select("select * from Customers");
        }
        public Customer selectbyPKcustomer(int id)
        {
            // Rows[0] throws when no customer has this id.
            DataRow r = DacHelper.Select("select * from Customers where CustomerID=@p0", id).Rows[0];
            Customer cst = new Customer();
            cst.CustomerID = id;
            cst.FirstName = r["FirstName"].ToString();
            cst.LastName = r["LastName"].ToString();
            // Convert.ToInt64 and the other conversions below throw on a NULL column, while
            // ToString turns a NULL into an empty string.
            cst.Mobile = Convert.ToInt64(r["Mobile"]);
            cst.Address = r["Address"].ToString();
            cst.BirthDate = Convert.ToDateTime(r["BirthDate"]);
            cst.Email = r["Email"].ToString();
            cst.UserName = r["UserName"].ToString();
            cst.Password = Convert.ToInt32(r["Password"]);
            cst.IsActive = Convert.ToBoolean(r["IsActive"]);
            cst.picture = r["picture"].ToString();
            return cst;
        }
        public void InsertCustomer(Customer cst)
        {
            DacHelper.Execute("insert into Customers(FirstName,LastName,Mobile,Address,BirthDate,Email,UserName,Password,IsActive,picture) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                cst.FirstName, cst.LastName, cst.Mobile, cst.Address, cst.BirthDate, cst.Email, cst.UserName, cst.Password, cst.IsActive, cst.picture);
        }
        public void UpdateCustomer(Customer cst)
        {
            // Mobile, IsActive and picture are not set here, so an update keeps their stored
            // values. The values are listed in @p order, with CustomerID last as @p7.
            DacHelper.Execute("update Customers set FirstName=@p0,LastName=@p1,Password=@p2,UserName=@p3,BirthDate=@p4,Email=@p5,Address=@p6 where CustomerID=@p7",
                cst.FirstName, cst.LastName, cst.Password, cst.UserName, cst.BirthDate, cst.Email, cst.Address, cst.CustomerID);
        }
        public void DeleteCustomet(int id)
        {
            // An id with no row deletes nothing and raises no error.
            DacHelper.Execute("delete from Customers where CustomerID=@p0", id);
        }
    }
}
