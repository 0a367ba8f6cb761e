/*
 * Describes a plan that can be bought, as a mutable record of id, name, length in days and price,
 * all set by the constructor.
 */
namespace RegistrationClientLibrary.Core
{
    public class AvailablePlan
    {
        public AvailablePlan(int id, string name, int daylen, double price)
        {
            Id = id;
            Name = name;
            DayLength = daylen;
            Price = price;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public int DayLength { get; set; }
        public double Price { get; set; }
    }
}
