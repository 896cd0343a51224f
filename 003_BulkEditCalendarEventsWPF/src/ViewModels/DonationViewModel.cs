/*
 * Backs the donation dialog: four flags choose which payment panel is visible, card fields are
 * checked through the base view model's Validate hook, and each payment action either opens an
 * external payment page or submits a card payment before closing the dialog through CloseDialog.
 * Validation errors stay hidden until a card payment is attempted. DontShowAgain starts as the
 * inverse of the saved ShowDonationWindow setting, and Ignore writes it back and saves.
 */
using Avalonia.Data;
using Base;
using System;
using System.Threading.Tasks;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class DonationViewModel : BaseViewModel
    {
        public DonationViewModel()
        {
            DontShowAgain = !Settings.Instance.ShowDonationWindow;

            // Keeps an untouched form free of error marks; PayWithStripe turns this on.
            ShowValidationErrors = false;
            // Returns an exception for a failing property and null for a valid one; properties not
            // named in the switch always pass.
            Validate += (prop) =>
            {
                switch (prop)
                {
                    case "CardNumber":
                        if (string.IsNullOrWhiteSpace(CardNumber))
                            return new DataValidationException("Please enter a card number");
                        break;
                    case "ExpirationMonth":
                        // The value must be exactly two characters that parse as a whole number:
                        // "07" passes, "7" and "1." fail.
                        if (string.IsNullOrWhiteSpace(ExpirationMonth) || (!int.TryParse(ExpirationMonth, out int month)) || (ExpirationMonth.Length != 2))
                            return new DataValidationException("Invalid month (must be MM)");
                        break;
                    case "ExpirationYear":
                        // Same pattern as the month: exactly four characters that parse as an
                        // integer, so "25" fails.
                        if (string.IsNullOrWhiteSpace(ExpirationYear) || (!int.TryParse(ExpirationYear, out int year)) || (ExpirationYear.Length != 4))
                            return new DataValidationException("Invalid year (must be yyyy)");
                        break;
                    case "CVC":
                        // Accepts three or four characters that parse as a number: "123" and
                        // "1234" pass, "12" fails.
                        if (string.IsNullOrWhiteSpace(CVC) || (!double.TryParse(CVC, out double cvc)) || (CVC.Length != 3 && CVC.Length != 4))
                            return new DataValidationException("Invalid CVC (must be 3-4 digits)");
                        break;
                }

                return null;
            };
        }

        private bool showCreditCardInputs;
        public bool ShowCreditCardInputs
        {
            get => showCreditCardInputs;
            set
            {
                showCreditCardInputs = value;

                // Setting one flag true clears the other three, so at most one panel is visible.
                // Setting false changes nothing else, so clearing the others does not cascade
                // back.
                if (showCreditCardInputs)
                {
                    ShowGPayQRCode = false;
                    ShowVenmoQRCode = false;
                    ShowCashAppQRCode = false;
                }

                FirePropertyChanged("ShowCreditCardInputs");
            }
        }

        private bool showGPayQRCode;
        public bool ShowGPayQRCode
        {
            get => showGPayQRCode;
            set
            {
                showGPayQRCode = value;

                if (showGPayQRCode)
                {
                    ShowCreditCardInputs = false;
                    ShowVenmoQRCode = false;
                    ShowCashAppQRCode = false;
                }

                FirePropertyChanged("ShowGPayQRCode");
            }
        }

        private bool showVenmoQRCode;
        public bool ShowVenmoQRCode
        {
            get => showVenmoQRCode;
            set
            {
                showVenmoQRCode = value;

                if (showVenmoQRCode)
                {
                    ShowCreditCardInputs = false;
                    ShowGPayQRCode = false;
                    ShowCashAppQRCode = false;
                }

                FirePropertyChanged("ShowVenmoQRCode");
            }
        }

        private bool showCashAppQRCode;
        public bool ShowCashAppQRCode
        {
            get => showCashAppQRCode;
            set
            {
                showCashAppQRCode = value;

                if (showCashAppQRCode)
                {
                    ShowCreditCardInputs = false;
                    ShowGPayQRCode = false;
                    ShowVenmoQRCode = false;
                }

                FirePropertyChanged("ShowCashAppQRCode");
            }
        }

        private string cardNumber;
        public string CardNumber
        {
            get => cardNumber;
            set
            {
                cardNumber = value;
                FirePropertyChanged("CardNumber");
            }
        }

        private string expirationMonth;
        public string ExpirationMonth
        {
            get => expirationMonth;
            set
            {
                expirationMonth = value;
                FirePropertyChanged("ExpirationMonth");
            }
        }

        private string expirationYear;
        public string ExpirationYear
        {
            get => expirationYear;
            set
            {
                expirationYear = value;
                FirePropertyChanged("ExpirationYear");
            }
        }

        private string cvc;
        public string CVC
        {
            get => cvc;
            set
            {
                cvc = value;
                FirePropertyChanged("CVC");
            }
        }

        private double paymentAmount = 0;
        public double PaymentAmount
        {
            get => paymentAmount;
            set
            {
                paymentAmount = value;
                FirePropertyChanged("PaymentAmount");
            }
        }

        private bool dontShowAgain;
        public bool DontShowAgain
        {
            get => dontShowAgain;
            set
            {
                dontShowAgain = value;
                FirePropertyChanged("DontShowAgain");
            }
        }

        /// <summary>
        /// Set from outside this class; every action here passes BECEDialogResult.None.
        /// </summary>
        public Action<BECEDialogResult> CloseDialog { get; set; }

        public void PayWithPayPal()
        {
            // Opens the page and closes the dialog at once; nothing is recorded about whether a
            // payment was made.
            Common.OpenURLForAnyPlatform("https://www.paypal.com/biz/fund?id=YOUR_PAYPAL_FUND_ID");
            CloseDialog(BECEDialogResult.None);
        }

        public void PayWithKoFi()
        {
            Common.OpenURLForAnyPlatform("http://ko-fi.com/zenvolia");
            CloseDialog(BECEDialogResult.None);
        }

        public async Task PayWithStripe()
        {
            // Errors are shown and refreshed for every field before HasErrors is read, so fields
            // the user never touched are checked too.
            ShowValidationErrors = true;
            RefreshValidationErrors();
            if (HasErrors)
            {
                await CommonBase.DialogManager.Show("Please resolve validation errors before continuing");
                return;
            }

            // Month and year are converted only after validation has confirmed that they parse as
            // integers. If the payment fails, the dialog stays open and DontShowAgain is
            // unchanged.
            bool successfulPayment = await Stripe.MakeStripePayment(CardNumber, Convert.ToInt32(ExpirationMonth), Convert.ToInt32(ExpirationYear), CVC, PaymentAmount);
            if (successfulPayment)
            {
                // A successful payment stops the dialog from being shown again: the window's
                // Closing saves ShowDonationWindow from DontShowAgain.
                DontShowAgain = true;
                CloseDialog(BECEDialogResult.None);
            }
        }

        public void DevelopersWife()
        {
            // Follows the same pattern as PayWithPayPal: it opens a page, then closes the dialog
            // with None.
            Common.OpenURLForAnyPlatform("https://www.paypal.com/biz/fund?id=YOUR_SECOND_PAYPAL_FUND_ID");
            CloseDialog(BECEDialogResult.None);
        }

        /// <summary>
        /// The only method here that saves settings directly, storing the inverse of the checkbox
        /// before closing.
        /// </summary>
        public void Ignore()
        {
            Settings.Instance.ShowDonationWindow = !DontShowAgain;
            Settings.SaveSettings();
            CloseDialog(BECEDialogResult.None);
        }
    }
}
