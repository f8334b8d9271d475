using Pharmacy.POS.Win.View.UserManagement;

namespace Pharmacy.POS.Win.View.Auth
{
    /// <summary>
    /// Asks for a password again before a protected action (adding a batch's whole rest as packs
    /// and pieces): OK only after a successful login, as in LoginForm.
    /// </summary>
    public class AuthenticateForm : LoginForm
    {
        public AuthenticateForm()
        {
            Text = "Подтверждение паролем";
        }
    }
}
