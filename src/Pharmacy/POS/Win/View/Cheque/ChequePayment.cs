/*
 * Holds one cheque's payment split between cash, terminal (ATM) and cashback, and keeps that split
 * consistent with Total. Setting ATM or CashBack clamps it so the two together never exceed Total,
 * then resets cash to whatever remains. Setting Cash only stores it, so any overpayment shows up
 * as Change. A negative Total marks a return: terminal and cashback are forced to zero, cash to
 * Total, and change to zero. Total must be set before the split properties, because every clamp
 * reads it.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ChequePayment : BaseViewModel
    {
        
        private decimal _cash;
        private decimal _cashBack;
        private decimal _atm;

        public ChequePayment() : base(null)
        {

        }


        /// <summary>
        /// A return is any negative Total; a zero Total is not treated as a return.
        /// </summary>
        private bool IsReturn
        {
            get
            {
                return this.Total < 0;
            }
        }

        public Guid DocumentCheckGuid { get; set; }

        [DisplayName("Без НДС")]
        public decimal AmountBySale { get; set; }

        [DisplayName("С НДС")]
        public decimal AmountBySalesVat { get; set; }

        [DisplayName("Cкидка")]
        public decimal AmountDiscount { get; set; }

        [DisplayName("Примечание")]
        public String Note { get; set; }

        [DisplayName("К оплате")]
        public decimal Total { get; set; }


        /// <summary>
        /// Each setter can change more than its own field (ATM and CashBack rewrite _cash), so all
        /// four dependent properties are raised together.
        /// </summary>
        private void NotifyAll()
        {
            RaisePropertyChanged("Change");
            RaisePropertyChanged("ATM");
            RaisePropertyChanged("Cash");
            RaisePropertyChanged("CashBack");
        }



        

        [DisplayName("Кэшбэк")]
        public decimal CashBack
        {
            get
            {
                // Only the getter rounds; the backing field keeps full precision, and Change sums
                // the unrounded fields.
                return Math.Round(_cashBack, 2);
            }
            
            set
            {
                if (IsReturn)
                {
                    _cashBack = 0;
                }
                else
                {
                    // An unchanged or negative value is ignored and raises no notification.
                    if (_cashBack == value || value < 0)
                        return; 
                    
                    // Example: Total 100, _atm 70, value 50 gives _cashBack 30, then _cash =
                    // max(0, 100 - 70 - 30) = 0.
                    if (value + _atm > Total)
                    {
                        _cashBack = Total - _atm;
                    }
                    else
                    {
                        _cashBack = value;
                    }

                    // Cash becomes the remainder and overwrites any cash entered earlier, so cash
                    // should be entered last.
                    _cash = Math.Max(0, Total - _atm - _cashBack);
                }
                NotifyAll();
            }
        }

        [DisplayName("Наличные")]
        public decimal Cash
        {
            get
            {
                return Math.Round(_cash, 2);
            }
            set
            {
                
                    // On a return the incoming value is ignored and cash mirrors the negative
                    // Total.
                    if (IsReturn)
                    {
                        _cash = Total;
                    }
                    else
                    {
                        if (_cash == value || value < 0)
                            return;
                        // Cash is not clamped. Example: Total 100, ATM 30 leaves _cash 70; setting
                        // Cash to 100 gives Change 30.
                        _cash = value;
                    }
                    
               
                NotifyAll();
            }
        }

        [DisplayName("Терминал")]
        public decimal ATM
        {
            get
            {
                return Math.Round(_atm, 2);
            }
            set
            {
                if (IsReturn)
                {
                    _atm = 0;
                }
                else
                {
                    if (_atm == value || value < 0)
                        return;
                    // Example: Total 100, _cashBack 20, value 90 gives _atm 80, and _cash becomes
                    // 0.
                    if(value +_cashBack > Total)
                    {
                        _atm = Total - _cashBack;
                    }
                    else
                    {
                        _atm = value;
                    }

                    _cash = Math.Max(0, Total - _atm - _cashBack);
                }

                NotifyAll();
            }
        }

        [DisplayName("?")]
        public decimal PaymentByOther { get; set; }

        [DisplayName("Сдачи")]
        public decimal Change
        {

            get
            {
                if(IsReturn) return 0;
                // An underpayment gives a negative val, which is reported as 0, so Change is never
                // negative.
                var val = _cash + _atm + _cashBack - Total;
                return val > 0 ? Math.Round(val, 2) : 0;
            }
        }
    }
}
