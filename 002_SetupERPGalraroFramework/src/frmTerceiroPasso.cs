/*
 * Runs the third and last installer step, in which the user picks applications, downloads the
 * chosen zip versions, extracts them, registers a DLL and creates desktop shortcuts. When the form
 * loads, each version combo box is filled by scraping the directory listing at the URL of its
 * matching entry in the shared static ListaAplicativos. Checking a box queries the database for
 * the last version seen in use and sets that entry's Instalar flag. The Instalar button then runs
 * BaixarVersoes, which downloads all flagged entries at the same time. Once every download has
 * finished, it extracts them one after another, calls regsvr32 and writes the shortcuts. Control
 * passes from the checkbox handlers to BaixarVersoes only through the Instalar flags and the combo
 * box texts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SetupERPGalraroFramework
{
    public partial class frmTerceiroPasso : Form
    {
        /// <summary>
        /// Step-two form passed in by the caller; Anterior shows it again and hides this one, so
        /// neither form is disposed and their states survive going back and forth.
        /// </summary>
        frmSegundoPasso formSegundoPassoRef;
        /// <summary>
        /// Static catalogue of the twelve installable applications, shared by every instance of
        /// this form, so the Instalar flags keep their values across instances. NomeAplicativo is
        /// the key used by every FirstOrDefault lookup and by the switch in BaixarVersoes, so
        /// renaming an entry means changing those strings too. DiretorioAplicativo is read from
        /// VariaveisGlobais once, when this static list is initialized, and does not follow later
        /// changes to those globals.
        /// </summary>
        public static List<Aplicativo> ListaAplicativos = new List<Aplicativo> {
            new Aplicativo
            {
                // UrlDownload must end with a slash, because ListarVersoesDownload scrapes it as a
                // directory listing and BaixarArquivoComProgressoAsync appends the chosen file
                // name to it directly. SenhaCompactado is the zip password used at extraction, and
                // NomeArquivo plus ".exe" is the shortcut target.
                Id = 1,
                NomeAplicativo = "Masteren",
                NomeArquivo = "MasterEn",
                NomeAtalho = "Financeiro",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao,
                UrlDownload = "http://download.erp-vendor.example/MasterEn/Versao96/Aplicativos/MasterEn/",
                SenhaCompactado = "<MASTEREN_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 2,
                NomeAplicativo = "Tradewin",
                NomeArquivo = "Tradewin",
                NomeAtalho = "Estoque - Livros Fiscais",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20Padrao/TradeWin/",
                SenhaCompactado = "<PADRAO_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 3,
                NomeAplicativo = "Siswproj",
                NomeArquivo = "Siswproj",
                NomeAtalho = "Sistema de Usuários",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/SiswProj/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 4,
                NomeAplicativo = "Checkout",
                NomeArquivo = "Tradchec",
                NomeAtalho = "Check-Out",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Tradchec/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 5,
                NomeAplicativo = "Crediario",
                NomeArquivo = "Tradcred",
                NomeAtalho = "Crediário",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Tradcred/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 6,
                NomeAplicativo = "ECF",
                NomeArquivo = "MU_ECF",
                NomeAtalho = "ECF",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/ECF/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 7,
                NomeAplicativo = "Expedicao",
                NomeArquivo = "Tradexpe",
                NomeAtalho = "Expedição",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Tradexpe/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 8,
                NomeAplicativo = "Compras",
                NomeArquivo = "Tradcomp",
                NomeAtalho = "Compras",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Tradcomp/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 9,
                NomeAplicativo = "FechamentoCaixa",
                NomeArquivo = "Tradfcx",
                NomeAtalho = "Fechamento de Caixa",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Tradfcx/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 10,
                NomeAplicativo = "Devolucao",
                NomeArquivo = "Traddevo",
                NomeAtalho = "Devolução",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20especifica/Cliente/Traddevo/",
                SenhaCompactado = "<ESPECIFICA_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 11,
                NomeAplicativo = "Abastecimento",
                NomeArquivo = "Abswproj",
                NomeAtalho = "Controle de Abastecimento",
                DiretorioAplicativo = VariaveisGlobais.DiretorioInstalacao + @"\Enterprise",
                UrlDownload = "http://download.erp-vendor.example/TradSql/V.Unificada%20Padrao/Utilit%e1rios/Controle%20Abastecimento/",
                SenhaCompactado = "<UTILITARIOS_ZIP_PASSWORD>",
                Instalar = false
            },
            new Aplicativo
            {
                Id = 12,
                NomeAplicativo = "Srvcusto",
                NomeArquivo = "srvcusto",
                NomeAtalho = "",
                DiretorioAplicativo = VariaveisGlobais.DiretorioSystem,
                UrlDownload = "http://download.erp-vendor.example/TradSql/Utilitarios/SRVCUSTO/",
                SenhaCompactado = "<PADRAO_ZIP_PASSWORD>",
                Instalar = false
            }
        };

        /// <summary>
        /// The whole setup steps through this form, so ControlBox is turned off to remove the
        /// title-bar close button. Concluído stays disabled until BaixarVersoes reaches its last
        /// step; only Cancelar or a finished install lets the user leave.
        /// </summary>
        public frmTerceiroPasso(frmSegundoPasso formSegundoPasso)
        {
            InitializeComponent();
            ControlBox = false;
            formSegundoPassoRef = formSegundoPasso;
            btConcluido.Enabled = false;
        }

        /// <summary>
        /// Fills one combo box with the zip file names linked from the HTML page at the URL. The
        /// download runs synchronously on the calling thread, so each call from the Load handler
        /// holds up the UI until the server answers. Items are appended and the box is never
        /// cleared, so calling this twice for the same box lists each file twice.
        /// </summary>
        private void ListarVersoesDownload(string url, ComboBox cbVersoes)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    string htmlContent = client.DownloadString(url);

                    // Captures the quoted href value of each anchor, but only when it holds no
                    // slash, backslash, quote or '>' and has a dot. For example,
                    // href="MasterEn96.zip" is captured, while href="../" or href="sub/file.zip"
                    // is not.
                    MatchCollection linksMatches = Regex.Matches(htmlContent, @"<a\s+href\s*=\s*[""'](?<file>[^""'>/\\]+\.[^""'>]+)[""']", RegexOptions.IgnoreCase);

                    foreach (Match item in linksMatches)
                    {
                        string linkFile = item.Groups["file"].Value;

                        // Only names ending in "zip" are kept. The check runs on the raw href, so
                        // a URL-encoded name such as "a%20b.zip" goes into the list encoded and is
                        // later appended to the URL as it is.
                        if (linkFile.EndsWith("zip"))
                            cbVersoes.Items.Add(linkFile);
                    }

                    // Preselects the first zip in page order, which becomes the version downloaded
                    // unless the user picks another. With no matches the box stays empty, its Text
                    // is "", and a later download would request the bare directory URL.
                    if (cbVersoes.Items.Count > 0)
                        cbVersoes.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    // Network or parse failures only reach the console, which a WinForms app
                    // normally doesn't show, so the user just sees an empty combo box.
                    Console.WriteLine("Erro: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Each ListarVersoes helper relies on an entry with exactly this NomeAplicativo; with
        /// none, FirstOrDefault returns null and reading UrlDownload throws NullReferenceException,
        /// which is not caught here or in the Load handler.
        /// </summary>
        private void ListarVersoesSrvcusto()
        {
            var Srvcusto = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Srvcusto");
            ListarVersoesDownload(Srvcusto.UrlDownload, cbSrvcusto);
        }
        /// <summary>
        /// Here the list key "Masteren" maps to the combo box cbMasterenInstalacao; the control
        /// names don't always match the list keys, so each pairing is fixed by hand in these
        /// helpers.
        /// </summary>
        private void ListarVersoesFinanceiro()
        {
            var financeiro = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Masteren");
            ListarVersoesDownload(financeiro.UrlDownload, cbMasterenInstalacao);
        }
        private void ListarVersoesTradewin()
        {
            var tradewin = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Tradewin");
            ListarVersoesDownload(tradewin.UrlDownload, cbTradewinInstalacao);
        }
        private void ListarVersoesSiswproj()
        {
            var siswproj = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Siswproj");
            ListarVersoesDownload(siswproj.UrlDownload, cbSiswproj);
        }
        private void ListarVersoesCheckout()
        {
            var checkout = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Checkout");
            ListarVersoesDownload(checkout.UrlDownload, cbCheckout);
        }
        private void ListarVersoesCrediario()
        {
            var crediario = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Crediario");
            ListarVersoesDownload(crediario.UrlDownload, cbCrediario);
        }
        private void ListarVersoesECF()
        {
            var ecf = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "ECF");
            ListarVersoesDownload(ecf.UrlDownload, cbECF);
        }
        private void ListarVersoesExpedicao()
        {
            var expedicao = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Expedicao");
            ListarVersoesDownload(expedicao.UrlDownload, cbExpedicao);
        }
        private void ListarVersoesCompras()
        {
            var compras = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Compras");
            ListarVersoesDownload(compras.UrlDownload, cbCompras);
        }
        /// <summary>
        /// The list key "FechamentoCaixa" feeds the combo box cbTradfcx.
        /// </summary>
        private void ListarVersoesFechamentoCaixa()
        {
            var fechamentoCaixa = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "FechamentoCaixa");
            ListarVersoesDownload(fechamentoCaixa.UrlDownload, cbTradfcx);
        }
        private void ListarVersoesDevolucao()
        {
            var devolucao = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Devolucao");
            ListarVersoesDownload(devolucao.UrlDownload, cbDevolucao);
        }
        private void ListarVersoesAbastecimento()
        {
            var abastecimento = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Abastecimento");
            ListarVersoesDownload(abastecimento.UrlDownload, cbAbswproj);
        }
        /// <summary>
        /// Returns the version text of the most recently seen session of an application, read from
        /// the SESSAOAPLICATIVO table, for display in the read-only "Versão Atual" box. It returns
        /// "" for an unknown key or when no row matches, and "Erro" when the connection or query
        /// fails. It runs synchronously on the UI thread at every checkbox toggle.
        /// </summary>
        private string ObterUltimaVersaoAplicativo(string App)
        {
            // Uses SQL Server authentication with the server, database, user and password from
            // VariaveisGlobais, which earlier steps are expected to have filled in.
            var connectionString = "Server=" + VariaveisGlobais.ServidorBanco + ";Database=" + VariaveisGlobais.NomeBanco + ";User Id=" + VariaveisGlobais.UsuarioBanco + ";Password=" + VariaveisGlobais.SenhaBanco + ";";
            string versao = "";
            string query;

            // These keys are the NomeAplicativo values, except for "Tradfcx", which is what
            // ckbTradfcx_CheckedChanged passes. "Srvcusto" has no case and would fall to the
            // default.
            switch (App)
            {
                case "Masteren":
                    // Each query keeps only sessions started within the last 30 days, groups
                    // identical EXECUTAVEL strings and takes the top one when sorted descending as
                    // text. So "9.9" sorts above "10.0". Masteren takes 10 characters after the
                    // label where the others take 6.
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL,CHARINDEX('Versão:',EXECUTAVEL)+8,10) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%MASTEREN%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Tradewin":
                    // CHARINDEX is 1-based and 'Versão:' is 7 characters long, so +8 skips the
                    // label and the one character after it. For an EXECUTAVEL such as
                    // "Estoque-Faturamento-Livro Versão: 123456 x", the result is "123456".
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Estoque-Faturamento-Livro%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Siswproj":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Sistema do Usuário%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Abastecimento":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Controle de Abastecimento%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Checkout":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Check-out%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Compras":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Compras%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Crediario":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Crediário%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Devolucao":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Devolução%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "ECF":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Frente de Loja - ECF%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Expedicao":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Expedição%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                case "Tradfcx":
                    query = "SELECT TOP 1 SUBSTRING(EXECUTAVEL, CHARINDEX('Versão:', EXECUTAVEL) + 8, 6) AS VERSAO FROM SESSAOAPLICATIVO WHERE EXECUTAVEL LIKE '%Fechamento de Caixa%' AND INICIO >= GETDATE() - 30 GROUP BY EXECUTAVEL ORDER BY 1 DESC";
                    break;
                // An unknown key returns before any connection is opened.
                default:
                    return "";
            }

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand(query, connection);

                try
                {
                    connection.Open();
                    SqlDataReader reader = command.ExecuteReader();

                    // Only the first row is read, and TOP 1 already limits the result to one row.
                    if (reader.Read())
                    {
                        versao = reader["VERSAO"].ToString();
                    }

                    reader.Close();
                }
                catch (Exception)
                {
                    // The exception text is dropped, and this fixed string lands in the version
                    // text box.
                    return "Erro";
                }
            }

            return versao;
        }
        /// <summary>
        /// Extracts temp\&lt;NomeAplicativo&gt;.zip with the entry's password into
        /// temp\&lt;NomeAplicativo&gt;, then deletes the zip and copies the extracted files into
        /// DiretorioAplicativo. Any failure is appended to log_erro.txt and not rethrown. The
        /// caller in BaixarVersoes therefore goes on to the next application, and the step still
        /// counts as done in the status bar.
        /// </summary>
        private void DescompactarZipComSenha(Aplicativo AplicativoBaixado)
        {
            // "temp\\" is relative, so it resolves against the process's current directory,
            // matching where BaixarArquivoComProgressoAsync wrote the file.
            string originalZipPath = Path.Combine("temp\\", AplicativoBaixado.NomeAplicativo + ".zip");
            string senha = AplicativoBaixado.SenhaCompactado;
            string extractPath = Path.Combine("temp\\", AplicativoBaixado.NomeAplicativo);

            try
            {
                using (var zip = Ionic.Zip.ZipFile.Read(originalZipPath))
                {
                    // The password must be set before ExtractAll, so that encrypted entries can be
                    // decrypted; OverwriteSilently lets a rerun replace files from an earlier
                    // extraction.
                    zip.Password = senha;
                    zip.ExtractAll(extractPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }

                // The zip is removed only after a successful extraction; if extraction throws, the
                // catch block is reached first and the zip stays in temp.
                File.Delete(originalZipPath);

                // GetFiles is not recursive, so only files at the top level of the extracted
                // folder are copied, and subfolders inside the zip are never installed. The
                // extracted folder itself is left in temp.
                string[] files = Directory.GetFiles(extractPath);
                Directory.CreateDirectory(AplicativoBaixado.DiretorioAplicativo);

                foreach (var file in files)
                {
                    string fileName = Path.GetFileName(file);
                    // Every digit is stripped from the file name, not just a version suffix. For
                    // example, "Tradchec2.exe" becomes "Tradchec.exe", and "MU_ECF01.dll" becomes
                    // "MU_ECF.dll". Two files that differ only in digits end up with the same
                    // target name, and the later copy wins.
                    string fileNameWithoutNumbers = Regex.Replace(fileName, @"\d", "");
                    string pasta = Path.Combine(AplicativoBaixado.DiretorioAplicativo, fileNameWithoutNumbers);
                    // The overwrite flag replaces any existing installed file with the same name.
                    File.Copy(file, pasta, true);
                }
            }
            catch (Exception ex)
            {
                // The log goes to the current directory, with a timestamp, the message and the
                // stack trace.
                string logPath = "log_erro.txt";
                string mensagem = $"[{DateTime.Now}] Erro: {ex.Message}{Environment.NewLine}" +
                                  $"StackTrace: {ex.StackTrace}{Environment.NewLine}";
        
                try
                {
                    File.AppendAllText(logPath, mensagem);
                }
                catch
                {
                    // If even the log write fails, the error is dropped entirely.
                    return;
                }          
            }
        }
        /// <summary>
        /// Streams one application's chosen zip to temp\&lt;NomeAplicativo&gt;.zip and reports
        /// whole-number percentages through progresso. Several of these run at once from
        /// BaixarVersoes, each on its own file and HttpClient. A failure surfaces as a faulted
        /// task, which is then rethrown at Task.WhenAll.
        /// </summary>
        private async Task BaixarArquivoComProgressoAsync(Aplicativo AplicativoBaixado, string Versao, IProgress<int> progresso)
        {
            // Versao is the combo box text, so the URL is the listing URL plus the file name
            // scraped from it.
            string url = AplicativoBaixado.UrlDownload + Versao;
            string DestinoDownload = Path.Combine("temp\\", AplicativoBaixado.NomeAplicativo + ".zip");

            // ResponseHeadersRead returns as soon as the headers arrive, so the body can be read
            // in chunks while progress is reported, instead of being buffered all at once.
            using (var httpClient = new HttpClient())
            using (var resposta = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                // Any leftover zip from a previous run is deleted before the status check, so a
                // failed request still removes the old file.
                if (File.Exists(DestinoDownload))
                    File.Delete(DestinoDownload);

                // A non-success status throws HttpRequestException here, before any bytes are
                // written, which stops the whole install at Task.WhenAll.
                resposta.EnsureSuccessStatusCode();

                // ContentLength is null when the server sends no length header, and then no
                // progress is reported at all.
                long? tamanhoTotal = resposta.Content.Headers.ContentLength;
                var buffer = new byte[8192];
                long totalLido = 0;

                using (var conteudoStream = await resposta.Content.ReadAsStreamAsync())
                using (var arquivoStream = new FileStream(DestinoDownload, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    int bytesLidos;
                    while ((bytesLidos = await conteudoStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await arquivoStream.WriteAsync(buffer, 0, bytesLidos);
                        totalLido += bytesLidos;

                        // With a null total, the lifted comparison is false, so this branch is
                        // skipped.
                        if (tamanhoTotal > 0)
                        {
                            // The multiplication is done in long before dividing, so large files
                            // cannot overflow int. For example, 8192 bytes read of 20000 gives
                            // 819200 / 20000 = 40, reported as 40%.
                            int percent = (int)((totalLido * 100) / tamanhoTotal.Value);
                            progresso.Report(percent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs regsvr32 from DiretorioSystem in silent mode on the given DLL path and reports the
        /// result in lbStatus. The call blocks until regsvr32 exits.
        /// </summary>
        public void RegistrarDLL(string caminhoDll)
        {
            string regsvr32Path = Path.Combine(VariaveisGlobais.DiretorioSystem, @"regsvr32.exe");

            try
            {
                Process process = new Process();
                process.StartInfo.FileName = regsvr32Path;
                process.StartInfo.Arguments = $"/s \"{caminhoDll}\"";
                // The "runas" verb works only together with UseShellExecute = true, and asks
                // Windows for elevation. If the user refuses the prompt, Start throws, and the
                // catch block below shows the message.
                process.StartInfo.Verb = "runas";
                process.StartInfo.UseShellExecute = true;
                process.Start();
                // WaitForExit blocks the UI thread while registration runs, so the form does not
                // repaint until regsvr32 exits.
                process.WaitForExit();

                // Exit code 0 is taken as success and any other code as failure. The message names
                // srvcusto whatever DLL path was passed in.
                if (process.ExitCode == 0)
                {
                    lbStatus.Text = "Dll Srvcusto Registrada";
                }
                else
                {
                    lbStatus.Text = "Erro ao registrar srvcusto";
                }
            }
            catch (Exception ex)
            {
                // The error is only shown, not rethrown, so BaixarVersoes goes on to create the
                // shortcuts even if registration failed.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs the whole install after the Instalar click. It downloads every flagged entry at
        /// once, then extracts each one in list order, registers srvcusto.dll and creates the
        /// shortcuts. It is async void, so all of its exceptions must be caught here. If a download
        /// fails, extraction, registration and shortcuts are skipped, and Concluído stays disabled.
        /// </summary>
        async void BaixarVersoes()
        {
            try
            {
                List<Task> TarefasDownload = new List<Task>();
                // Creates the relative temp folder that the download and extraction paths both
                // assume; nothing happens if it already exists.
                Directory.CreateDirectory("temp\\");

                // Each case resets the application's bar and label, then starts its download
                // without awaiting it. The tasks are collected so that they all run at the same
                // time.
                foreach (var app in ListaAplicativos)
                {
                    switch (app.NomeAplicativo)
                    {
                        case "Masteren":
                            if (app.Instalar)
                            {
                                pbMasterEn.Value = 0;
                                lbMasterEn.Text = "0%";

                                // Progress<T> is created here on the UI thread and captures its
                                // synchronization context, so the callback can set control
                                // properties even though the reports come from the download code.
                                var progresso = new Progress<int>(percent =>
                                {
                                    pbMasterEn.Value = percent;
                                    lbMasterEn.Text = $"{percent}%";
                                });
                                // The combo box Text, meaning the selected zip file name, is read
                                // now, when the download starts; changing the selection afterwards
                                // has no effect on this run.
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbMasterenInstalacao.Text, progresso));
                            }
                            break;
                        case "Tradewin":
                            if (app.Instalar)
                            {
                                pbTradewin.Value = 0;
                                lbTradewin.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbTradewin.Value = percent;
                                    lbTradewin.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbTradewinInstalacao.Text, progresso));
                            }
                            break;
                        case "Abastecimento":
                            if (app.Instalar)
                            {
                                pbAbswproj.Value = 0;
                                lbAbswproj.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbAbswproj.Value = percent;
                                    lbAbswproj.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbAbswproj.Text, progresso));
                            }
                            break;
                        case "Checkout":
                            if (app.Instalar)
                            {
                                pbCheckout.Value = 0;
                                lbCheckout.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbCheckout.Value = percent;
                                    lbCheckout.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbCheckout.Text, progresso));
                            }
                            break;
                        case "Compras":
                            if (app.Instalar)
                            {
                                pbCompras.Value = 0;
                                lbCompras.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbCompras.Value = percent;
                                    lbCompras.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbCompras.Text, progresso));
                            }
                            break;
                        case "Crediario":
                            if (app.Instalar)
                            {
                                pbCrediario.Value = 0;
                                lbCrediario.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbCrediario.Value = percent;
                                    lbCrediario.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbCrediario.Text, progresso));
                            }
                            break;
                        case "Devolucao":
                            if (app.Instalar)
                            {
                                pbDevolucao.Value = 0;
                                lbDevolucao.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbDevolucao.Value = percent;
                                    lbDevolucao.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbDevolucao.Text, progresso));
                            }
                            break;
                        case "ECF":
                            if (app.Instalar)
                            {
                                pbECF.Value = 0;
                                lbECF.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbECF.Value = percent;
                                    lbECF.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbECF.Text, progresso));
                            }
                            break;
                        case "Expedicao":
                            if (app.Instalar)
                            {
                                pbExpedicao.Value = 0;
                                lbExpedicao.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbExpedicao.Value = percent;
                                    lbExpedicao.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbExpedicao.Text, progresso));
                            }
                            break;
                        case "Siswproj":
                            if (app.Instalar)
                            {
                                pbSiswproj.Value = 0;
                                lbSiswproj.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbSiswproj.Value = percent;
                                    lbSiswproj.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbSiswproj.Text, progresso));
                            }
                            break;
                        case "Srvcusto":
                            if (app.Instalar)
                            {
                                pbSrvcusto.Value = 0;
                                lbSrvcusto.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbSrvcusto.Value = percent;
                                    lbSrvcusto.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbSrvcusto.Text, progresso));
                            }
                            break;
                        case "FechamentoCaixa":
                            if (app.Instalar)
                            {
                                pbTradfcx.Value = 0;
                                pbTradfcx.Text = "0%";

                                var progresso = new Progress<int>(percent =>
                                {
                                    pbTradfcx.Value = percent;
                                    lbTradfcx.Text = $"{percent}%";
                                });
                                TarefasDownload.Add(BaixarArquivoComProgressoAsync(app, cbTradfcx.Text, progresso));
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Waits for every download; if any fails, the first exception is rethrown here and
                // the catch at the end takes over, while the other downloads may already have
                // written their files.
                await Task.WhenAll(TarefasDownload);

                lbStatus.Text = "Extraindo aplicativos...";

                // The status bar counts all twelve entries, not just the selected ones. Each pass
                // sets the value before that entry is handled, so it goes 1, 2, ... 12 and ends at
                // Maximum.
                int Progresso = 1;
                pbStatus.Maximum = ListaAplicativos.Count;

                // The short delays yield back to the message loop so the new status text can paint
                // before the synchronous work that follows.
                await Task.Delay(500);

                foreach (var app in ListaAplicativos)
                {
                    pbStatus.Value = Progresso;

                    // Extraction is synchronous and runs on the UI thread, one application at a
                    // time, so the window stays busy until every zip is unpacked.
                    if (app.Instalar)
                        DescompactarZipComSenha(app);

                    Progresso++;
                }

                lbStatus.Text = "Registrando Srvcusto...";
                await Task.Delay(500);
                // This step runs on every install, whether or not any download put a file at this
                // path.
                RegistrarDLL(VariaveisGlobais.DiretorioSystem + @"\srvcusto.dll");
                await Task.Delay(500);
                // Shortcuts are created only after extraction, and they point at the extracted
                // executables' expected paths.
                CriarAtalhos();

                lbStatus.Text = "Instalação Concluída.";
                // Only the full success path enables Concluído; Instalar and Anterior were
                // disabled on click and are not re-enabled.
                btConcluido.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any exception from downloading, extracting or shortcut creation ends up here,
                // and the user is left with only Cancelar.
                MessageBox.Show("Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes one .lnk file per flagged application into a folder on the current user's
        /// desktop, through the Windows Script Host COM object. An existing shortcut with the same
        /// name is replaced.
        /// </summary>
        private void CriarAtalhos()
        {
            // Caminho para a área de trabalho e criação de uma pasta do ERP dentro da área de trabalho
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\ERP GalraRo";

            // Cria a pasta se não existir
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // Itera pela lista de aplicativos para criar os atalhos

            foreach (var app in ListaAplicativos)
            {
                // The empty NomeAtalho check skips Srvcusto, which is always installed but has no
                // shortcut. For Checkout, this writes "Check-Out.lnk" targeting
                // DiretorioAplicativo\Tradchec.exe.
                if (app.Instalar && app.NomeAtalho != "")
                {
                    //criar atalho para os aplicativos que estiverem marcados para instalar

                    string shortcutPath = Path.Combine(folderPath, app.NomeAtalho + ".lnk");

                    // Sempre cria o atalho, mesmo que o arquivo EXE não exista ainda
                    string targetFilePath = app.DiretorioAplicativo + "\\" + app.NomeArquivo + ".exe";

                    // Cria um objeto WshShell usando COM
                    var shell = new IWshRuntimeLibrary.WshShell();

                    // Cria o atalho mesmo se o arquivo não existir no caminho de destino
                    var shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
                    shortcut.TargetPath = targetFilePath;
                    shortcut.WorkingDirectory = Path.GetDirectoryName(targetFilePath); // Diretório de trabalho
                    shortcut.Description = "Atalho para " + app.NomeAtalho; // Descrição do atalho
                    shortcut.IconLocation = targetFilePath + ",0"; // Ícone do próprio executável
                    shortcut.Save(); // Salva o atalho na pasta da área de trabalho
                }
            }
        }
        /// <summary>
        /// Ending the application is the only action here; the temp folder and log_erro.txt are
        /// left in place.
        /// </summary>
        private void btConcluido_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// Exits at once, even while a download or extraction is running; files written so far stay
        /// on disk.
        /// </summary>
        private void btCancelar_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// Disabled once Instalar is clicked, so the user can only go back before the install
        /// starts.
        /// </summary>
        private void btAnterior_Click(object sender, EventArgs e)
        {
            formSegundoPassoRef.Show();
            this.Hide();
        }
        /// <summary>
        /// Srvcusto is forced on: setting Checked fires ckbSrvcusto_CheckedChanged, which sets that
        /// entry's Instalar to true, and disabling the box keeps the user from unchecking it.
        /// </summary>
        private void frmTerceiroPasso_Load(object sender, EventArgs e)
        {
            ckbSrvcusto.Checked = true;
            ckbSrvcusto.Enabled = false;
            btConcluido.Enabled = false;

            // Each call below does a blocking HTTP request, so the form appears only after all
            // twelve listings have answered or failed.
            ListarVersoesFinanceiro();
            ListarVersoesTradewin();
            ListarVersoesAbastecimento();
            ListarVersoesCheckout();
            ListarVersoesCompras();
            ListarVersoesCrediario();
            ListarVersoesDevolucao();
            ListarVersoesECF();
            ListarVersoesExpedicao();
            ListarVersoesFechamentoCaixa();
            ListarVersoesSiswproj();
            ListarVersoesSrvcusto();
        }
        /// <summary>
        /// Disabling both buttons first prevents a second concurrent install and going back
        /// mid-install. BaixarVersoes is not awaited, so this handler returns at once while the
        /// install continues through its awaits.
        /// </summary>
        private void btInstalar_Click(object sender, EventArgs e)
        {
            btInstalar.Enabled = false;
            btAnterior.Enabled = false;
            lbStatus.Text = "Fazendo download...";
            BaixarVersoes();
        }
        private void ckbMasterEn_CheckedChanged(object sender, EventArgs e)
        {
            // The database lookup runs on every toggle, checking or unchecking. The Instalar flag
            // below is the only thing BaixarVersoes reads to decide what to download.
            tbMasterenAtual.Text = ObterUltimaVersaoAplicativo("Masteren");
            var masterEn = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Masteren");
            if (ckbMasterEn.Checked)
            {
                if (masterEn != null)
                {
                    masterEn.Instalar = true;
                }
            }
            else
            {
                if (masterEn != null)
                {
                    masterEn.Instalar = false;
                }
            }
        }
        private void ckbTradewin_CheckedChanged(object sender, EventArgs e)
        {
            tbTradewinAtual.Text = ObterUltimaVersaoAplicativo("Tradewin");
            var tradewin = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Tradewin");
            if (ckbTradewin.Checked)
            {
                if (tradewin != null)
                {
                    tradewin.Instalar = true;
                }
            }
            else
            {
                if (tradewin != null)
                {
                    tradewin.Instalar = false;
                }
            }
        }
        /// <summary>
        /// Only this handler skips the database lookup. It fires once from the Load handler, when
        /// the box is forced on.
        /// </summary>
        private void ckbSrvcusto_CheckedChanged(object sender, EventArgs e)
        {
            var srvcusto = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Srvcusto");
            if (ckbSrvcusto.Checked)
            {
                if (srvcusto != null)
                {
                    srvcusto.Instalar = true;
                }
            }
            else
            {
                if (srvcusto != null)
                {
                    srvcusto.Instalar = false;
                }
            }
        }
        private void ckbSiswproj_CheckedChanged(object sender, EventArgs e)
        {
            tbSiswproj.Text = ObterUltimaVersaoAplicativo("Siswproj");
            var siswproj = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Siswproj");
            if (ckbSiswproj.Checked)
            {
                if (siswproj != null)
                {
                    siswproj.Instalar = true;
                }
            }
            else
            {
                if (siswproj != null)
                {
                    siswproj.Instalar = false;
                }
            }
        }
        private void ckbCheckout_CheckedChanged(object sender, EventArgs e)
        {
            tbCheckout.Text = ObterUltimaVersaoAplicativo("Checkout");
            var checkout = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Checkout");
            if (ckbCheckout.Checked)
            {
                if (checkout != null)
                {
                    checkout.Instalar = true;
                }
            }
            else
            {
                if (checkout != null)
                {
                    checkout.Instalar = false;
                }
            }
        }
        private void ckbCrediario_CheckedChanged(object sender, EventArgs e)
        {
            tbCrediario.Text = ObterUltimaVersaoAplicativo("Crediario");
            var crediario = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Crediario");
            if (ckbCrediario.Checked)
            {
                if (crediario != null)
                {
                    crediario.Instalar = true;
                }
            }
            else
            {
                if (crediario != null)
                {
                    crediario.Instalar = false;
                }
            }
        }
        private void ckbECF_CheckedChanged(object sender, EventArgs e)
        {
            tbECF.Text = ObterUltimaVersaoAplicativo("ECF");
            var ecf = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "ECF");
            if (ckbECF.Checked)
            {
                if (ecf != null)
                {
                    ecf.Instalar = true;
                }
            }
            else
            {
                if (ecf != null)
                {
                    ecf.Instalar = false;
                }
            }
        }
        private void ckbExpedicao_CheckedChanged(object sender, EventArgs e)
        {
            tbExpedicao.Text = ObterUltimaVersaoAplicativo("Expedicao");
            var expedicao = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Expedicao");
            if (ckbExpedicao.Checked)
            {
                if (expedicao != null)
                {
                    expedicao.Instalar = true;
                }
            }
            else
            {
                if (expedicao != null)
                {
                    expedicao.Instalar = false;
                }
            }
        }
        private void ckbCompras_CheckedChanged(object sender, EventArgs e)
        {
            tbCompras.Text = ObterUltimaVersaoAplicativo("Compras");
            var compras = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Compras");
            if (ckbCompras.Checked)
            {
                if (compras != null)
                {
                    compras.Instalar = true;
                }
            }
            else
            {
                if (compras != null)
                {
                    compras.Instalar = false;
                }
            }
        }
        private void ckbTradfcx_CheckedChanged(object sender, EventArgs e)
        {
            // The query key "Tradfcx" differs from the list key "FechamentoCaixa" used just below;
            // both must match their respective switches.
            tbTradfcx.Text = ObterUltimaVersaoAplicativo("Tradfcx");
            var fechamentoCaixa = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "FechamentoCaixa");
            if (ckbTradfcx.Checked)
            {
                if (fechamentoCaixa != null)
                {
                    fechamentoCaixa.Instalar = true;
                }
            }
            else
            {
                if (fechamentoCaixa != null)
                {
                    fechamentoCaixa.Instalar = false;
                }
            }
        }
        private void ckbDevolucao_CheckedChanged(object sender, EventArgs e)
        {
            tbDevolucao.Text = ObterUltimaVersaoAplicativo("Devolucao");
            var devolucao = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Devolucao");
            if (ckbDevolucao.Checked)
            {
                if (devolucao != null)
                {
                    devolucao.Instalar = true;
                }
            }
            else
            {
                if (devolucao != null)
                {
                    devolucao.Instalar = false;
                }
            }
        }
        private void ckbAbswproj_CheckedChanged(object sender, EventArgs e)
        {
            tbAbswproj.Text = ObterUltimaVersaoAplicativo("Abastecimento");
            var abastecimento = ListaAplicativos.FirstOrDefault(a => a.NomeAplicativo == "Abastecimento");
            if (ckbAbswproj.Checked)
            {
                if (abastecimento != null)
                {
                    abastecimento.Instalar = true;
                }
            }
            else
            {
                if (abastecimento != null)
                {
                    abastecimento.Instalar = false;
                }
            }
        }
        /// <summary>
        /// Srvcusto is not touched because the Load handler already forces it on. Setting Checked
        /// fires CheckedChanged only for boxes that were unchecked, so each newly checked
        /// application costs one synchronous database query.
        /// </summary>
        private void btMarcarTodos_Click(object sender, EventArgs e)
        {
            ckbAbswproj.Checked = true;
            ckbCheckout.Checked = true;
            ckbCompras.Checked = true;
            ckbCrediario.Checked = true;
            ckbDevolucao.Checked = true;
            ckbECF.Checked = true;
            ckbExpedicao.Checked = true;
            ckbMasterEn.Checked = true;
            ckbSiswproj.Checked = true;
            ckbTradewin.Checked = true;
            ckbTradfcx.Checked = true;
        }
    }
}
