/*
 * Holds one Categories row as CategoryDac reads and writes it.
 */
namespace entity
{
    public class Category
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public string picture { get; set; }
    }
}
