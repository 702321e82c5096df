/*
 * Holds one Products row; CategoryID names a category by its id, and UnitPrice is a whole number.
 */
namespace entity
{
    public class Product
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string Description { get; set; }
        public int UnitPrice { get; set; }
        public string Picture { get; set; }
        public int CategoryID { get; set; }
    }
}
