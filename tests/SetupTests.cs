/*
 * Runs the setup wizard end to end under xUnit. One shared fixture makes a temporary folder with a
 * regsvr32.exe and a session list, starts two python scripts on local ports, and points
 * VariaveisGlobais, http_proxy, the desktop folder and the current directory at them. Each test
 * puts zip archives where the download script serves them, opens step 2, clicks Next, and then
 * works on the step-3 form, whose controls it finds by name. The fixture's folder, the static
 * application list and the open forms are shared by the tests, so each test resets the Instalar
 * flags and closes its forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SetupERPGalraroFramework;
using Xunit;

namespace Tests
{
    // Starts the stand-ins on free ports and points the setup at them, before any test of the
    // collection touches frmTerceiroPasso (ListaAplicativos reads VariaveisGlobais once).
    public sealed class AmbienteSetup : IDisposable
    {
        /// <summary>
        /// A GUID without dashes keeps each run's files apart; Dispose deletes the whole tree.
        /// </summary>
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> servidores = new List<Process>();

        public AmbienteSetup()
        {
            // CallerFilePath yields this file's path at compile time; two GetDirectoryName steps
            // go from tests/SetupTests.cs up to the folder holding stubs.
            string raiz = Path.GetDirectoryName(Path.GetDirectoryName(Arquivo()));
            Directory.CreateDirectory(Path.Combine(Pasta, "System32"));
            string regsvr32 = Path.Combine(Pasta, "System32", "regsvr32.exe");
            File.Copy(Path.Combine(raiz, "stubs", "regsvr32.sh"), regsvr32);
            // File.Copy may not carry the Unix execute bit, so chmod sets it; WaitForExit makes
            // sure it is set before any test runs.
            Process.Start("chmod", "+x \"" + regsvr32 + "\"").WaitForExit();

            string semente = Path.Combine(Pasta, "sessoes.tsv");
            File.WriteAllText(semente,
                "MASTEREN.EXE - Financeiro Versão: 9.6.11.200\t2\n" +
                "MASTEREN.EXE - Financeiro Versão: 9.6.12.345\t1\n" +
                "MASTEREN.EXE - Financeiro Versão: 9.7.01.000\t45\n" +
                "TRADEWIN.EXE - Estoque-Faturamento-Livro Versão: 96.105\t3\n");

            // These overwrite the App.config values; the collection fixture is built before any
            // test in the collection creates step 3.
            VariaveisGlobais.DiretorioInstalacao = Path.Combine(Pasta, "GalraRo");
            VariaveisGlobais.DiretorioSystem = Path.Combine(Pasta, "System32");
            // The host,port form is how a SQL Server address names a port; the port is the first
            // line the script prints.
            VariaveisGlobais.ServidorBanco = "127.0.0.1," + Iniciar(raiz, "tds_sqlserver.py", semente);
            VariaveisGlobais.NomeBanco = "ERPGALRARO";
            VariaveisGlobais.UsuarioBanco = "sa";
            VariaveisGlobais.SenhaBanco = "teste";
            // .NET's default proxy honours http_proxy on Linux, so download requests go to the
            // local script, which serves files from Pasta/download laid out by host and path (see
            // Publicar).
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Iniciar(raiz, "proxy_download.py", Path.Combine(Pasta, "download")));
            // On Linux, .NET resolves SpecialFolder.Desktop from XDG_DESKTOP_DIR, which places
            // PastaAtalhos under Pasta.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(Pasta, "Desktop"));
            // Relative paths the setup writes, such as log_erro.txt, land here, where
            // SenhaErradaVaiParaOLogEOutroAplicativoInstala looks for the log.
            Environment.CurrentDirectory = Pasta;
        }

        static string Arquivo([CallerFilePath] string arquivo = "") => arquivo;

        string Iniciar(string raiz, string script, string argumento)
        {
            // Each script gets 0 and one extra argument (a data file or a folder); the port it
            // reports is read back below.
            var inicio = new ProcessStartInfo("python3", $"\"{Path.Combine(raiz, "stubs", script)}\" 0 \"{argumento}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var processo = Process.Start(inicio);
            // Stderr is drained in the background so that output there cannot fill the pipe and
            // stall the script.
            processo.BeginErrorReadLine();
            servidores.Add(processo);
            // ReadLine blocks until the script prints its port, so the server is running before
            // its address is handed out.
            return processo.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The processes are killed before the folder is deleted, because they use files inside
            // it.
            foreach (var processo in servidores)
                processo.Kill();
            Directory.Delete(Pasta, true);
        }
    }

    /// <summary>
    /// One AmbienteSetup serves every class marked [Collection("Setup")], and xUnit runs that
    /// collection's tests one at a time, which the shared static fields and forms need.
    /// </summary>
    [CollectionDefinition("Setup")]
    public class ColecaoSetup : ICollectionFixture<AmbienteSetup> { }

    [Collection("Setup")]
    public class SetupTests
    {
        readonly AmbienteSetup ambiente;

        public SetupTests(AmbienteSetup ambiente) { this.ambiente = ambiente; }

        /// <summary>
        /// Searches nested controls too; Single throws unless exactly one control has that name,
        /// and the cast throws if its type differs.
        /// </summary>
        static T Controle<T>(Form form, string nome) where T : Control => (T)form.Controls.Find(nome, true).Single();

        static Aplicativo App(string nome) => frmTerceiroPasso.ListaAplicativos.Single(a => a.NomeAplicativo == nome);

        // Puts a zip with the given entries in the download stand-in's folder for the application's URL.
        void Publicar(string aplicativo, string arquivo, string senha, params string[] entradas)
        {
            var url = new Uri(App(aplicativo).UrlDownload);
            string pasta = Path.Combine(ambiente.Pasta, "download", url.Host, Uri.UnescapeDataString(url.AbsolutePath.Trim('/')));
            Directory.CreateDirectory(pasta);
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // In DotNetZip the Password applies to the entries added after it is set, so every
                // entry here is encrypted with it; a wrong value makes extraction fail.
                zip.Password = senha;
                foreach (string entrada in entradas)
                    zip.AddEntry(entrada, "conteúdo de " + entrada);
                zip.Save(Path.Combine(pasta, arquivo));
            }
        }

        // Opens the wizard as the program does, goes to step 3 and runs the test on it.
        static void NoPasso3(Action<frmTerceiroPasso> teste)
        {
            // Gives this test thread a Windows Forms context so that callbacks the forms post back
            // to the UI run while Instalar pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // ListaAplicativos is static, so flags set by an earlier test are cleared before step
            // 3 is built.
            foreach (var app in frmTerceiroPasso.ListaAplicativos)
                app.Instalar = false;

            var passo2 = new frmSegundoPasso();
            passo2.Show();
            Controle<Button>(passo2, "btProximo").PerformClick();
            // Next creates step 3 itself, so it is found through OpenForms; Single fails if a step
            // 3 from an earlier test is still open.
            var passo3 = Application.OpenForms.OfType<frmTerceiroPasso>().Single();
            try
            {
                Assert.False(passo2.Visible);
                teste(passo3);
            }
            finally
            {
                // Both forms are closed even when an assertion throws, so the next test finds only
                // its own step 3.
                passo3.Close();
                passo2.Close();
            }
        }

        /// <summary>
        /// Records each lbStatus text and waits until btConcluido is enabled, pumping messages
        /// every 10 ms; after 60 seconds it returns anyway, and the caller's asserts then report
        /// the failure.
        /// </summary>
        static List<string> Instalar(frmTerceiroPasso passo3)
        {
            var status = new List<string>();
            var lbStatus = Controle<Label>(passo3, "lbStatus");
            // Subscribed before the click so the first status text is recorded too.
            lbStatus.TextChanged += (s, e) => status.Add(lbStatus.Text);
            Controle<Button>(passo3, "btInstalar").PerformClick();

            var limite = DateTime.Now.AddSeconds(60);
            while (!Controle<Button>(passo3, "btConcluido").Enabled && DateTime.Now < limite)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return status;
        }

        /// <summary>
        /// Joined with a literal backslash instead of Path.Combine; the test compares this exact
        /// path with the folder that holds the created shortcuts.
        /// </summary>
        static string PastaAtalhos() => Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\ERP GalraRo";

        [Fact]
        public void ProximoMostraOPasso3Carregado()
        {
            NoPasso3(passo3 =>
            {
                Assert.True(passo3.Visible);
                // Srvcusto starts checked and cannot be unchecked, so it is installed alongside
                // any selection.
                Assert.True(Controle<CheckBox>(passo3, "ckbSrvcusto").Checked);
                Assert.False(Controle<CheckBox>(passo3, "ckbSrvcusto").Enabled);
                Assert.False(Controle<Button>(passo3, "btConcluido").Enabled);
            });
        }

        [Fact]
        public void ListaOsZipsDaPastaDeDownload()
        {
            // Two archives plus a non-zip file in the same folder; the expected list holds only
            // the zips, in name order, with the first one selected.
            Publicar("Compras", "Tradcomp96-01.zip", "x", "Tradcomp96.exe");
            Publicar("Compras", "Tradcomp96-02.zip", "x", "Tradcomp96.exe");
            File.WriteAllText(Path.Combine(ambiente.Pasta, "download", "download.erp-vendor.example", "TradSql",
                "V.Unificada especifica", "Cliente", "Tradcomp", "leia-me.txt"), "não é um zip");

            NoPasso3(passo3 =>
            {
                var versoes = Controle<ComboBox>(passo3, "cbCompras");
                Assert.Equal(new[] { "Tradcomp96-01.zip", "Tradcomp96-02.zip" }, versoes.Items.Cast<string>());
                Assert.Equal(0, versoes.SelectedIndex);
            });
        }

        [Fact]
        public void MarcarMostraAVersaoAtualDoBanco()
        {
            NoPasso3(passo3 =>
            {
                // Checking a box sets the application's Instalar flag and fills the
                // current-version box from the database script's rows.
                Controle<CheckBox>(passo3, "ckbMasterEn").Checked = true;
                Controle<CheckBox>(passo3, "ckbTradewin").Checked = true;

                Assert.Equal("9.6.12.345", Controle<TextBox>(passo3, "tbMasterenAtual").Text);
                Assert.Equal("96.105", Controle<TextBox>(passo3, "tbTradewinAtual").Text);
                Assert.True(App("Masteren").Instalar);
                Assert.True(App("Tradewin").Instalar);
            });
        }

        [Fact]
        public void BancoInacessivelMostraErro()
        {
            // Port 0 makes the system pick a free port; stopping the listener right away leaves an
            // address that nothing is listening on.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string servidor = VariaveisGlobais.ServidorBanco;
            VariaveisGlobais.ServidorBanco = "127.0.0.1," + ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            try
            {
                NoPasso3(passo3 =>
                {
                    Controle<CheckBox>(passo3, "ckbCheckout").Checked = true;
                    Assert.Equal("Erro", Controle<TextBox>(passo3, "tbCheckout").Text);
                });
            }
            finally
            {
                // Restored so later tests in the collection reach the working database script
                // again.
                VariaveisGlobais.ServidorBanco = servidor;
            }
        }

        [Fact]
        public void InstalarCopiaRegistraECriaAtalhos()
        {
            // The entries carry version suffixes (MasterEn96.exe, MasterEn2024.cfg), yet the
            // asserts expect MasterEn.exe and MasterEn.cfg, so the test checks that files are
            // renamed on install; Srvcusto is published because it is always selected.
            Publicar("Masteren", "MasterEn96.zip", App("Masteren").SenhaCompactado, "MasterEn96.exe", "MasterEn2024.cfg");
            Publicar("Tradewin", "Tradewin96.zip", App("Tradewin").SenhaCompactado, "Tradewin96.exe");
            Publicar("Srvcusto", "srvcusto96.zip", App("Srvcusto").SenhaCompactado, "srvcusto.dll");
            // Removes shortcuts left by earlier runs, so the folder holds only the ones created
            // here.
            if (Directory.Exists(PastaAtalhos()))
                Directory.Delete(PastaAtalhos(), true);

            NoPasso3(passo3 =>
            {
                Controle<CheckBox>(passo3, "ckbMasterEn").Checked = true;
                Controle<CheckBox>(passo3, "ckbTradewin").Checked = true;
                var status = Instalar(passo3);

                Assert.True(File.Exists(Path.Combine(App("Masteren").DiretorioAplicativo, "MasterEn.exe")));
                Assert.True(File.Exists(Path.Combine(App("Masteren").DiretorioAplicativo, "MasterEn.cfg")));
                Assert.True(File.Exists(Path.Combine(App("Tradewin").DiretorioAplicativo, "Tradewin.exe")));
                Assert.Contains("Dll Srvcusto Registrada", status);
                // One shortcut for each of the two checked applications, and none for Srvcusto.
                Assert.Equal(new[] { "Estoque - Livros Fiscais.lnk", "Financeiro.lnk" },
                    Directory.GetFiles(PastaAtalhos()).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("Instalação Concluída.", Controle<Label>(passo3, "lbStatus").Text);
                Assert.True(Controle<Button>(passo3, "btConcluido").Enabled);
            });
        }

        [Fact]
        public void SenhaErradaVaiParaOLogEOutroAplicativoInstala()
        {
            Publicar("Siswproj", "Siswproj96.zip", "senha-errada", "Siswproj96.exe");
            Publicar("ECF", "MU_ECF96.zip", App("ECF").SenhaCompactado, "MU_ECF96.exe");
            Publicar("Srvcusto", "srvcusto96.zip", App("Srvcusto").SenhaCompactado, "srvcusto.dll");
            string log = Path.Combine(ambiente.Pasta, "log_erro.txt");
            // The log's size is taken first, so only growth during this test counts, even if
            // earlier tests wrote to it.
            long tamanhoLog = File.Exists(log) ? new FileInfo(log).Length : 0;

            NoPasso3(passo3 =>
            {
                Controle<CheckBox>(passo3, "ckbSiswproj").Checked = true;
                Controle<CheckBox>(passo3, "ckbECF").Checked = true;
                Instalar(passo3);

                // Siswproj's extraction fails and is logged without stopping the run: ECF is still
                // installed and the final status is still shown.
                Assert.True(new FileInfo(log).Length > tamanhoLog);
                Assert.False(File.Exists(Path.Combine(App("Siswproj").DiretorioAplicativo, "Siswproj.exe")));
                Assert.True(File.Exists(Path.Combine(App("ECF").DiretorioAplicativo, "MU_ECF.exe")));
                Assert.Equal("Instalação Concluída.", Controle<Label>(passo3, "lbStatus").Text);
            });
        }
    }
}
