using System.ComponentModel.DataAnnotations;

namespace ClickLibrary.Models
{
    /// <summary>
    /// Информация о комиссионере
    /// </summary>
    public class CommissionInfo
    {
        /// <summary>
        /// не обязательно!
        /// </summary>
        [StringLength(9)]
        public string TIN{ get; set; }
        /// <summary>
        /// не обязательно!
        /// </summary>
        [StringLength(14)]
        public string PINFL { get; set; }
    }

}
