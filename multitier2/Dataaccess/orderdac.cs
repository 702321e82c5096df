/*
 * Reads and writes Orders rows through DacHelper. SelectOrder and InsOrder are static, while the
 * other methods need an instance. OrderrDate is kept as text in both directions.
 */
using System;
using System.Data;
using entity;

namespace Dataaccess
{
    public class orderdac
    {
        public static DataTable SelectOrder()
        {
            return DacHelper.Select("select * from Orders");
        }
        public static void InsOrder(order ord)
        {
            DacHelper.Execute("insert into Orders(CustomerID,OrderrDate,TotalPrice,picture) values(@p0,@p1,@p2,@p3)",
                ord.CustomerID, ord.OrderrDate, ord.TotalPrice, ord.picture);
        }
        public order selectbypkorder(int id)
        {
            // Rows[0] throws when no order has this id.
            DataRow r = DacHelper.Select("select * from Orders where OrderID=@p0", id).Rows[0];
            order ord = new order();
            ord.OrderID = id;
            ord.CustomerID = Convert.ToInt32(r["CustomerID"]);
            // The date is taken as the column's ToString and is never parsed into a DateTime.
            ord.OrderrDate = r["OrderrDate"].ToString();
            ord.TotalPrice = Convert.ToInt32(r["TotalPrice"]);
            ord.picture = r["picture"].ToString();
            return ord;
        }
        public void updateorder(order ord)
        {
            // OrderID is bound last as @p4, after the four columns it rewrites.
            DacHelper.Execute("update Orders set CustomerID=@p0,OrderrDate=@p1,TotalPrice=@p2,picture=@p3 where OrderID=@p4",
                ord.CustomerID, ord.OrderrDate, ord.TotalPrice, ord.picture, ord.OrderID);
        }
        public void delorder(int id)
        {
            DacHelper.Execute("delete from Orders where OrderID=@p0", id);
        }
    }
}
