/*
 * Byte-backed calculation modes: retro ignoring the plan, on the whole volume once the plan is
 * met, or only on the excess above plan.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.Score
{
    public enum ScoreCalculateTypeEnum : byte
    {
        [Description("Ретро (без учета плана)")]
        RetroNoPlan = 0,
        [Description("На весь объём (после выполенения плана)")]
        RetroAfterPlan = 1,
        [Description("Только сверх плана")]
        OverPlanOnly = 2
    }
}
