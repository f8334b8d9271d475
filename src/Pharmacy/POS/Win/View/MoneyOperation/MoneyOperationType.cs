/*
 * Cash operation kinds: deposit (Income, 1) or withdrawal (Outgo, 2), with Russian labels.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.MoneyOperation
{
    public enum MoneyOperationType
    {
        [Description("Внесение")]
        Income = 1,
        [Description("Изъятие")]
        Outgo = 2
    }
}
