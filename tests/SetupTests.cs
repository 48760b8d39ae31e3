using System.Linq;
using System.Windows.Forms;
using SetupERPGalraroFramework;
using Xunit;

namespace Tests
{
    public class SetupTests
    {
        static T Controle<T>(Form form, string nome) where T : Control => (T)form.Controls.Find(nome, true).Single();

        [Fact]
        public void ProximoMostraOPasso3Carregado()
        {
            var passo2 = new frmSegundoPasso();
            passo2.Show();
            Controle<Button>(passo2, "btProximo").PerformClick();

            var passo3 = Application.OpenForms.OfType<frmTerceiroPasso>().Single();
            try
            {
                Assert.True(passo3.Visible);
                Assert.False(passo2.Visible);
                Assert.True(Controle<CheckBox>(passo3, "ckbSrvcusto").Checked);
                Assert.False(Controle<CheckBox>(passo3, "ckbSrvcusto").Enabled);
                Assert.False(Controle<Button>(passo3, "btConcluido").Enabled);
            }
            finally
            {
                passo3.Close();
                passo2.Close();
            }
        }
    }
}
