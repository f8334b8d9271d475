namespace ClickLibrary.Models
{
    /// <summary>
    /// Базовая модель ответов от клик пасс
    /// </summary>
    public class BaseResponce
    {
        /// <summary>
        /// Every response type inherits this, so callers check error_code on any result before
        /// trusting the other fields.
        /// </summary>
        public int error_code { get; set; }
        public string error_note { get; set; }
    }
}
