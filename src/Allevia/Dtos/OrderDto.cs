/*
 * Sort request made up of an array of entries, each holding an Order and a Sort string.
 */
namespace Allevia.Dtos
{
    public class OrderDto
    {
        public OrderSortDto[] Sorts { get; set; }
    }

    public class OrderSortDto
    {
        public string Order { get; set; }
        public string Sort { get; set; }
    }
}
