/*
 * Pairs a numeric pay state with its display text.
 */
namespace CallaLio.Client.Models.Order
{
    public class PayState
    {
        public string Des { get; set; }

        public int State { get; set; }
    }
}
