/*
 * Holds the editable fields of an insurance policy record. Data annotation attributes supply
 * display captions, hide the two Guid keys from browsable editors, and require the company, name
 * and policy number fields while bounding their lengths.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    public class InsurancePolicyModel
    {
        [Browsable(false)]
        public Guid DocumentCheckInsurancePolicyGuid { get; set; }
        [DisplayName("Компания")]
        [Required, StringLength(30, MinimumLength = 2)]
        public string BusinessPartnerName { get; set; }
        [Browsable(false)]
        public Guid? BusinessPartnerGuid { get; set; }
        [DisplayName("Фамилия"), Required, StringLength(30, MinimumLength = 2)]
        public string LastName { get; set; }

        [Required, DisplayName("Имя"), StringLength(30, MinimumLength = 2)]
        public string FristName { get; set; }
        [DisplayName("Отчество"), Required, StringLength(30, MinimumLength = 2)]
        public string PatronymicName { get; set; }
        [DisplayName("Номер страхового полиса"), Required, StringLength(100, MinimumLength = 2)]
        public string InsurancePolicyNumber { get; set; }
        /// <summary>
        /// Note is the only text field without Required, so it may stay empty, and it is capped at
        /// 1024 characters.
        /// </summary>
        [DisplayName("Примечание"), MaxLength(1024)]
        public string Note { get; set; }
    }
}
