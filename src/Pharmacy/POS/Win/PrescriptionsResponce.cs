/*
 * Carries a list of prescriptions in a single Data property.
 */
using Newtonsoft.Json;

namespace Pharmacy.POS.Win
{
    public class PrescriptionsResponce
    {
        public System.Collections.Generic.List<PrescriptionResource> Data { get; set; }
    }
}
