/*
 * Plain data classes that Newtonsoft.Json fills from a prescription response. A
 * PrescriptionResource holds one DrugAppointmentResource, which in turn holds the medication, ATC,
 * dosage form, route and administration-time objects. Properties without a JsonProperty attribute
 * bind by Newtonsoft's default name matching, which ignores case but not underscores.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Pharmacy.POS.Win
{
    // Класс для HTTP ресурса. 
    public class PrescriptionResource
    {
        public int Id { get; set; }
        public string Number { get; set; }
        [JsonProperty("safe_code")]
        public string SafeCode { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        public string Type { get; set; }
        public string distribution_type { get; set; }
        /// <summary>
        /// Nullable, so a missing or null price stays null instead of becoming 0.
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// Non-nullable DateTime: a missing key leaves DateTime.MinValue, and an explicit JSON null
        /// makes deserialization throw.
        /// </summary>
        [JsonProperty("expiration_date")]
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Kept as the raw string with no date parsing, unlike the appointment's created_at, which
        /// is read as a DateTime.
        /// </summary>
        [JsonProperty("created_at")]
        public string CreatedAt { get; set; }
        public DrugAppointmentResource drug_appointment { get; set; }
        /// <summary>
        /// Binds only to a key equal to "PatientId" ignoring case, such as "patientId"; a key like
        /// "patient_id" leaves it null.
        /// </summary>
        public string PatientId { get; set; }
    }

    public class DrugAppointmentResource
    {
        public int Id { get; set; }
        /// <summary>
        /// Same matching rule as PatientId: "drugName" binds, "drug_name" does not.
        /// </summary>
        public string DrugName { get; set; }
        public string single_dose { get; set; }
        /// <summary>
        /// These counts are non-nullable ints, so an absent key yields 0.
        /// </summary>
        public int administration_frequency { get; set; }
        public string administration_frequency_measure { get; set; }
        public int count_days { get; set; }
        public int total_amount { get; set; }
        public int remaining_count { get; set; }
        public DateTime created_at { get; set; }
        /// <summary>
        /// This list is read through SingleOrArrayConverter instead of Newtonsoft's default array
        /// handling.
        /// </summary>
        [JsonConverterAttribute(typeof(SingleOrArrayConverter<PrescriptionsResponceMedication>))]
        public List<PrescriptionsResponceMedication> Medication { get; set; } 
        public List<PrescriptionsResponceAtc> atcs { get; set; }
        public PrescriptionsResponceDosageForm dosage_form { get; set; }
        public PrescriptionsResponceDrugAdministrationRoute drug_administration_route { get; set; }
        public List<PrescriptionsResponceDrugAdministrationTime> drug_administration_times { get; set; }
    }
    public class PrescriptionsResponceDrugAdministrationTime
    {
        public int id { get; set; }
        public string start_time { get; set; }
        public string end_time { get; set; }
    }
    public class PrescriptionsResponceMedication
    {
        public int id { get; set; }
        /// <summary>
        /// This title goes through TitleJsonConverter, as does the measurement unit title; the
        /// other titles are read as plain strings.
        /// </summary>
        [JsonConverterAttribute(typeof(TitleJsonConverter))]
        public string title { get; set; }
        public string title_en { get; set; }
        public string number { get; set; }
        /// <summary>
        /// Binds to "substance_dosage" because the name match ignores case.
        /// </summary>
        public PrescriptionsResponceSubstanceDosage Substance_dosage { get; set; }
    }
    public class PrescriptionsResponceSubstanceDosage
    {
        public int id { get; set; }
        public decimal dosage { get; set; }
        public PrescriptionsResponceMeasurementUnit measurement_unit { get; set; }
    }
    public class PrescriptionsResponceMeasurementUnit
    {
        public int id { get; set; }
        [JsonConverterAttribute(typeof(TitleJsonConverter))]
        public string title { get; set; }
    }
    public class PrescriptionsResponceAtc
    {
        public int id { get; set; }
        public string title { get; set; }
        public string code { get; set; }
        public bool is_leaf { get; set; }
    }
    public class PrescriptionsResponceDosageForm
    {
        public int id { get; set; }
        public string title { get; set; }
    }
    public class PrescriptionsResponceDrugAdministrationRoute
    {
        public int id { get; set; }
        public string title { get; set; }
    }
}
