using RegistrationServerLibrary.Core.Registration;

namespace PriroTia.jaltezo.io.license
{
    /// <summary>
    /// The customer kept in customer.info. customerId is the customer's id as text; Valid is true
    /// only for a customer that the server has given an id.
    /// </summary>
    public class CustomerInfo
    {
        public Customer customer;
        public string customerId;

        public bool Valid
        {
            get
            {
                return customer != null && customer.CustomerID > 0;
            }
        }
    }
}
