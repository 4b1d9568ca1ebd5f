using System.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Login dell'utente TORRITRA tramite LoginForm
    /// </summary>
    public static class LoginTORRITRA
    {
        /// <summary>
        /// Mostra la maschera di login intitolata con il nome dell'eseguibile. Restituisce l'utente
        /// riconosciuto oppure null se il login è annullato.
        /// </summary>
        public static User Show(string exeName)
        {
            using (LoginForm frm = new LoginForm())
            {
                frm.Text = exeName;
                if (frm.ShowDialog() != DialogResult.OK) return null;
                return frm._user;
            }
        }
    }
}
