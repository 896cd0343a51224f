// Stands in for the Stripe billing service that took the donation dialog's card payments
// (003 DonationViewModel.PayWithStripe). No card is charged and no network is used: every payment
// answers unpaid (false), unless a test's own call sets PaymentSucceeds.
using System.Threading.Tasks;

namespace Base
{
    public static class Stripe
    {
        /// <summary>
        /// Only a test sets this; the programs never do.
        /// </summary>
        public static bool PaymentSucceeds { get; set; }

        public static Task<bool> MakeStripePayment(string cardNumber, int expirationMonth, int expirationYear, string cvc, double amount)
        {
            return Task.FromResult(PaymentSucceeds);
        }
    }
}
