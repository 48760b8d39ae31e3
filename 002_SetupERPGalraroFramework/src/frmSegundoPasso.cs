/*
 * Step 2 of the setup wizard and its first form: Next opens step 3, passing this form to it, and
 * hides itself, while Cancel ends the whole application.
 */
using System;
using System.Windows.Forms;

namespace SetupERPGalraroFramework
{
    public partial class frmSegundoPasso : Form
    {
        frmTerceiroPasso formTerceiroPassoRef;

        public frmSegundoPasso()
        {
            InitializeComponent();
        }

        private void btProximo_Click(object sender, EventArgs e)
        {
            // Step 3 is built on the first click only, so clicking Next again shows the same form
            // with its state kept.
            if (formTerceiroPassoRef == null)
                formTerceiroPassoRef = new frmTerceiroPasso(this);

            formTerceiroPassoRef.Show();
            this.Hide();
        }
        private void btCancelar_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
