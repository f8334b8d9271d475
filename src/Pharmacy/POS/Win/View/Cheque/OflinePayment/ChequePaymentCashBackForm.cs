using System;
using System.Runtime.CompilerServices;
using Pharmacy.POS.Win.Models;

namespace Pharmacy.POS.Win.View.Cheque.OflinePayment
{
    /// <summary>
    /// ChequePaymentForm for a cheque with a loyalty customer: part of the total may be paid from
    /// the customer's cashback balance.
    /// </summary>
    public class ChequePaymentCashBackForm : ChequePaymentForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChequePaymentCashBackForm(Guid documentCheckGuid, CashBackDBModel cashBackModel, bool atm = false, bool cash = false, bool isReturn = false)
            : base(documentCheckGuid, atm, cash, isReturn)
        {
            cashBack = cashBackModel;
            Text = $"Оплата: {cashBackModel.FirstName} {cashBackModel.LastName}, кэшбэк {cashBackModel.Cashback:n2} сум";
            cashBackLabelControl.Visible = cashBackCalcEdit.Visible = !isReturn;
            cashBackCalcEdit.EditValueChanged += (s, e) =>
            {
                // No more than the customer's balance can be spent.
                if (cashBackCalcEdit.Value > cashBackModel.Cashback)
                    cashBackCalcEdit.Value = cashBackModel.Cashback;
            };
        }
    }
}
