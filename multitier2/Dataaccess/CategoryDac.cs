/*
 * Maps rows of the Categories table to and from Category objects by passing each SQL text and its
 * values to DacHelper, which binds them in order as @p0, @p1 and so on. The class holds no state,
 * so its methods can be called in any order.
 */
using System;
using System.Data;
using entity;

namespace Dataaccess
{
    public class CategoryDac
    {
        public DataTable SelectallCategory()
        {
            return DacHelper.Select("select * from Categories");
        }
        public Category SelectbyPkcategory(int id)
        {
            // Rows[0] throws when no category has this id; a NULL text column becomes an empty
            // string through ToString.
            DataRow r = DacHelper.Select("select * from Categories where CategoryID=@p0", id).Rows[0];
            Category ctg = new Category();
            ctg.CategoryID = id;
            ctg.CategoryName = r["CategoryName"].ToString();
            ctg.Description = r["Description"].ToString();
            ctg.picture = r["picture"].ToString();
            return ctg;
        }
        public void InsCatagory(Category ctg)
        {
            DacHelper.Execute("insert into Categories(CategoryName,Description,picture) values(@p0,@p1,@p2)",
                ctg.CategoryName, ctg.Description, ctg.picture);
        }
        public void UpdateCategory(Category ctg)
        {
            DacHelper.Execute("update Categories set CategoryName=@p0,Description=@p1,picture=@p2 where CategoryID=@p3",
                ctg.CategoryName, ctg.Description, ctg.picture, ctg.CategoryID);
        }
    }
}
