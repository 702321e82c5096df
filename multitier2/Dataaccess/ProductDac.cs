/*
 * Maps Products rows to Product objects and writes them back through DacHelper, with one
 * connection per call. CategoryID is a plain integer column that is copied in both directions.
 */
using System;
using System.Data;
using entity;

namespace Dataaccess
{
    public class ProductDac
    {
        public DataTable SelectAll()
        {
            return DacHelper.Select("select * from Products");
        }
        public Product SelectByPk(int id)
        {
            // Rows[0] throws when no product has this id.
            DataRow r = DacHelper.Select("select * from Products where ProductID=@p0", id).Rows[0];
            Product prod = new Product();
            prod.ProductID = id;
            prod.ProductName = r["ProductName"].ToString();
            prod.Description = r["Description"].ToString();
            // Convert.ToInt32 throws on a NULL column or on a value too large for an int.
            prod.UnitPrice = Convert.ToInt32(r["UnitPrice"]);
            prod.Picture = r["Picture"].ToString();
            prod.CategoryID = Convert.ToInt32(r["CategoryID"]);
            return prod;
        }
        public void InsProduct(Product prod)
        {
            DacHelper.Execute("insert into Products(ProductName,Description,UnitPrice,Picture,CategoryID) values(@p0,@p1,@p2,@p3,@p4)",
                prod.ProductName, prod.Description, prod.UnitPrice, prod.Picture, prod.CategoryID);
        }
        public void UpdateProduct(Product prod)
        {
            // Unlike UpdateCustomer, this rewrites every column, Picture included, so the caller
            // must pass a fully filled product with ProductID last as @p5.
            DacHelper.Execute("update Products set ProductName=@p0,Description=@p1,UnitPrice=@p2,Picture=@p3,CategoryID=@p4 where ProductID=@p5",
                prod.ProductName, prod.Description, prod.UnitPrice, prod.Picture, prod.CategoryID, prod.ProductID);
        }
        public void DelProduct(int id)
        {
            DacHelper.Execute("delete from Products where ProductID=@p0", id);
        }
    }
}
