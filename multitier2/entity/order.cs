/*
 * Holds one Orders row; OrderrDate is free text rather than a DateTime.
 */
namespace entity
{
    public class order
    {
        public int OrderID { get; set; }
        public int CustomerID { get; set; }
        public string OrderrDate { get; set; }
        public int TotalPrice { get; set; }
        public string picture { get; set; }
    }
}
