using System.Drawing;
using System.Windows.Forms;

namespace SetupERPGalraroFramework
{
    partial class frmTerceiroPasso
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerceiroPasso));
            pbLogo = new PictureBox();
            PainelEsquerda = new Panel();
            btConcluido = new Button();
            btCancelar = new Button();
            btAnterior = new Button();
            PainelDireita = new Panel();
            gbStatus = new GroupBox();
            pbStatus = new ProgressBar();
            lbStatus = new Label();
            btInstalar = new Button();
            lbDownload = new Label();
            lbVersaoInstalacao = new Label();
            lbVersaoAtual = new Label();
            lbAplicativo = new Label();
            gbAplicativos = new GroupBox();
            btMarcarTodos = new Button();
            lbSrvcusto = new Label();
            cbSrvcusto = new ComboBox();
            tbSrvcusto = new TextBox();
            pbSrvcusto = new ProgressBar();
            ckbSrvcusto = new CheckBox();
            lbAbswproj = new Label();
            cbAbswproj = new ComboBox();
            tbAbswproj = new TextBox();
            pbAbswproj = new ProgressBar();
            ckbAbswproj = new CheckBox();
            lbDevolucao = new Label();
            cbDevolucao = new ComboBox();
            tbDevolucao = new TextBox();
            pbDevolucao = new ProgressBar();
            ckbDevolucao = new CheckBox();
            lbTradfcx = new Label();
            cbTradfcx = new ComboBox();
            tbTradfcx = new TextBox();
            pbTradfcx = new ProgressBar();
            ckbTradfcx = new CheckBox();
            lbCompras = new Label();
            cbCompras = new ComboBox();
            tbCompras = new TextBox();
            pbCompras = new ProgressBar();
            ckbCompras = new CheckBox();
            lbExpedicao = new Label();
            cbExpedicao = new ComboBox();
            tbExpedicao = new TextBox();
            pbExpedicao = new ProgressBar();
            ckbExpedicao = new CheckBox();
            lbECF = new Label();
            cbECF = new ComboBox();
            tbECF = new TextBox();
            pbECF = new ProgressBar();
            ckbECF = new CheckBox();
            lbCrediario = new Label();
            cbCrediario = new ComboBox();
            tbCrediario = new TextBox();
            pbCrediario = new ProgressBar();
            ckbCrediario = new CheckBox();
            lbCheckout = new Label();
            cbCheckout = new ComboBox();
            tbCheckout = new TextBox();
            pbCheckout = new ProgressBar();
            ckbCheckout = new CheckBox();
            lbSiswproj = new Label();
            cbSiswproj = new ComboBox();
            tbSiswproj = new TextBox();
            pbSiswproj = new ProgressBar();
            ckbSiswproj = new CheckBox();
            lbTradewin = new Label();
            lbMasterEn = new Label();
            cbTradewinInstalacao = new ComboBox();
            tbTradewinAtual = new TextBox();
            pbTradewin = new ProgressBar();
            ckbTradewin = new CheckBox();
            cbMasterenInstalacao = new ComboBox();
            tbMasterenAtual = new TextBox();
            pbMasterEn = new ProgressBar();
            ckbMasterEn = new CheckBox();
            lbDescricao = new Label();
            ((System.ComponentModel.ISupportInitialize)pbLogo).BeginInit();
            PainelEsquerda.SuspendLayout();
            PainelDireita.SuspendLayout();
            gbStatus.SuspendLayout();
            gbAplicativos.SuspendLayout();
            SuspendLayout();
            // 
            // pbLogo
            // 
            pbLogo.Image = Properties.Resources.Logo;
            pbLogo.Location = new Point(10, 10);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(161, 76);
            pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            pbLogo.TabIndex = 0;
            pbLogo.TabStop = false;
            // 
            // PainelEsquerda
            // 
            PainelEsquerda.BackColor = Color.FromArgb(65, 166, 215);
            PainelEsquerda.BorderStyle = BorderStyle.FixedSingle;
            PainelEsquerda.Controls.Add(pbLogo);
            PainelEsquerda.Location = new Point(0, 0);
            PainelEsquerda.Name = "PainelEsquerda";
            PainelEsquerda.Size = new Size(184, 500);
            PainelEsquerda.TabIndex = 1;
            // 
            // btConcluido
            // 
            btConcluido.Location = new Point(617, 539);
            btConcluido.Name = "btConcluido";
            btConcluido.Size = new Size(75, 23);
            btConcluido.TabIndex = 3;
            btConcluido.Text = "Concluído";
            btConcluido.UseVisualStyleBackColor = true;
            btConcluido.Click += btConcluido_Click;
            // 
            // btCancelar
            // 
            btCancelar.Location = new Point(733, 539);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 4;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            btCancelar.Click += btCancelar_Click;
            // 
            // btAnterior
            // 
            btAnterior.Location = new Point(536, 539);
            btAnterior.Name = "btAnterior";
            btAnterior.Size = new Size(75, 23);
            btAnterior.TabIndex = 5;
            btAnterior.Text = "< Anterior";
            btAnterior.UseVisualStyleBackColor = true;
            btAnterior.Click += btAnterior_Click;
            // 
            // PainelDireita
            // 
            PainelDireita.BackColor = SystemColors.Control;
            PainelDireita.BorderStyle = BorderStyle.FixedSingle;
            PainelDireita.Controls.Add(gbStatus);
            PainelDireita.Controls.Add(lbDownload);
            PainelDireita.Controls.Add(lbVersaoInstalacao);
            PainelDireita.Controls.Add(lbVersaoAtual);
            PainelDireita.Controls.Add(lbAplicativo);
            PainelDireita.Controls.Add(gbAplicativos);
            PainelDireita.Controls.Add(lbDescricao);
            PainelDireita.Location = new Point(178, 0);
            PainelDireita.Name = "PainelDireita";
            PainelDireita.Size = new Size(642, 500);
            PainelDireita.TabIndex = 2;
            // 
            // gbStatus
            // 
            gbStatus.Controls.Add(pbStatus);
            gbStatus.Controls.Add(lbStatus);
            gbStatus.Controls.Add(btInstalar);
            gbStatus.Location = new Point(12, 440);
            gbStatus.Name = "gbStatus";
            gbStatus.Size = new Size(617, 49);
            gbStatus.TabIndex = 14;
            gbStatus.TabStop = false;
            gbStatus.Text = "Status:";
            // 
            // pbStatus
            // 
            pbStatus.Location = new Point(146, 17);
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new Size(384, 23);
            pbStatus.Step = 1;
            pbStatus.Style = ProgressBarStyle.Continuous;
            pbStatus.TabIndex = 13;
            // 
            // lbStatus
            // 
            lbStatus.AutoSize = true;
            lbStatus.Location = new Point(6, 22);
            lbStatus.Name = "lbStatus";
            lbStatus.Size = new Size(103, 13);
            lbStatus.TabIndex = 12;
            lbStatus.Text = "Aguardando início...";
            // 
            // btInstalar
            // 
            btInstalar.Location = new Point(536, 17);
            btInstalar.Name = "btInstalar";
            btInstalar.Size = new Size(75, 23);
            btInstalar.TabIndex = 10;
            btInstalar.Text = "Instalar";
            btInstalar.UseVisualStyleBackColor = true;
            btInstalar.Click += btInstalar_Click;
            // 
            // lbDownload
            // 
            lbDownload.AutoSize = true;
            lbDownload.Location = new Point(415, 47);
            lbDownload.Name = "lbDownload";
            lbDownload.Size = new Size(58, 13);
            lbDownload.TabIndex = 11;
            lbDownload.Text = "Download:";
            // 
            // lbVersaoInstalacao
            // 
            lbVersaoInstalacao.AutoSize = true;
            lbVersaoInstalacao.Location = new Point(270, 47);
            lbVersaoInstalacao.Name = "lbVersaoInstalacao";
            lbVersaoInstalacao.Size = new Size(95, 13);
            lbVersaoInstalacao.TabIndex = 9;
            lbVersaoInstalacao.Text = "Versão Instalação:";
            // 
            // lbVersaoAtual
            // 
            lbVersaoAtual.AutoSize = true;
            lbVersaoAtual.Location = new Point(161, 47);
            lbVersaoAtual.Name = "lbVersaoAtual";
            lbVersaoAtual.Size = new Size(70, 13);
            lbVersaoAtual.TabIndex = 8;
            lbVersaoAtual.Text = "Versão Atual:";
            // 
            // lbAplicativo
            // 
            lbAplicativo.AutoSize = true;
            lbAplicativo.Location = new Point(28, 47);
            lbAplicativo.Name = "lbAplicativo";
            lbAplicativo.Size = new Size(53, 13);
            lbAplicativo.TabIndex = 7;
            lbAplicativo.Text = "Aplicativo";
            // 
            // gbAplicativos
            // 
            gbAplicativos.Controls.Add(btMarcarTodos);
            gbAplicativos.Controls.Add(lbSrvcusto);
            gbAplicativos.Controls.Add(cbSrvcusto);
            gbAplicativos.Controls.Add(tbSrvcusto);
            gbAplicativos.Controls.Add(pbSrvcusto);
            gbAplicativos.Controls.Add(ckbSrvcusto);
            gbAplicativos.Controls.Add(lbAbswproj);
            gbAplicativos.Controls.Add(cbAbswproj);
            gbAplicativos.Controls.Add(tbAbswproj);
            gbAplicativos.Controls.Add(pbAbswproj);
            gbAplicativos.Controls.Add(ckbAbswproj);
            gbAplicativos.Controls.Add(lbDevolucao);
            gbAplicativos.Controls.Add(cbDevolucao);
            gbAplicativos.Controls.Add(tbDevolucao);
            gbAplicativos.Controls.Add(pbDevolucao);
            gbAplicativos.Controls.Add(ckbDevolucao);
            gbAplicativos.Controls.Add(lbTradfcx);
            gbAplicativos.Controls.Add(cbTradfcx);
            gbAplicativos.Controls.Add(tbTradfcx);
            gbAplicativos.Controls.Add(pbTradfcx);
            gbAplicativos.Controls.Add(ckbTradfcx);
            gbAplicativos.Controls.Add(lbCompras);
            gbAplicativos.Controls.Add(cbCompras);
            gbAplicativos.Controls.Add(tbCompras);
            gbAplicativos.Controls.Add(pbCompras);
            gbAplicativos.Controls.Add(ckbCompras);
            gbAplicativos.Controls.Add(lbExpedicao);
            gbAplicativos.Controls.Add(cbExpedicao);
            gbAplicativos.Controls.Add(tbExpedicao);
            gbAplicativos.Controls.Add(pbExpedicao);
            gbAplicativos.Controls.Add(ckbExpedicao);
            gbAplicativos.Controls.Add(lbECF);
            gbAplicativos.Controls.Add(cbECF);
            gbAplicativos.Controls.Add(tbECF);
            gbAplicativos.Controls.Add(pbECF);
            gbAplicativos.Controls.Add(ckbECF);
            gbAplicativos.Controls.Add(lbCrediario);
            gbAplicativos.Controls.Add(cbCrediario);
            gbAplicativos.Controls.Add(tbCrediario);
            gbAplicativos.Controls.Add(pbCrediario);
            gbAplicativos.Controls.Add(ckbCrediario);
            gbAplicativos.Controls.Add(lbCheckout);
            gbAplicativos.Controls.Add(cbCheckout);
            gbAplicativos.Controls.Add(tbCheckout);
            gbAplicativos.Controls.Add(pbCheckout);
            gbAplicativos.Controls.Add(ckbCheckout);
            gbAplicativos.Controls.Add(lbSiswproj);
            gbAplicativos.Controls.Add(cbSiswproj);
            gbAplicativos.Controls.Add(tbSiswproj);
            gbAplicativos.Controls.Add(pbSiswproj);
            gbAplicativos.Controls.Add(ckbSiswproj);
            gbAplicativos.Controls.Add(lbTradewin);
            gbAplicativos.Controls.Add(lbMasterEn);
            gbAplicativos.Controls.Add(cbTradewinInstalacao);
            gbAplicativos.Controls.Add(tbTradewinAtual);
            gbAplicativos.Controls.Add(pbTradewin);
            gbAplicativos.Controls.Add(ckbTradewin);
            gbAplicativos.Controls.Add(cbMasterenInstalacao);
            gbAplicativos.Controls.Add(tbMasterenAtual);
            gbAplicativos.Controls.Add(pbMasterEn);
            gbAplicativos.Controls.Add(ckbMasterEn);
            gbAplicativos.Location = new Point(12, 63);
            gbAplicativos.Name = "gbAplicativos";
            gbAplicativos.Size = new Size(617, 374);
            gbAplicativos.TabIndex = 6;
            gbAplicativos.TabStop = false;
            // 
            // btMarcarTodos
            // 
            btMarcarTodos.Location = new Point(6, 339);
            btMarcarTodos.Name = "btMarcarTodos";
            btMarcarTodos.Size = new Size(95, 23);
            btMarcarTodos.TabIndex = 11;
            btMarcarTodos.Text = "Marcar Todos";
            btMarcarTodos.UseVisualStyleBackColor = true;
            btMarcarTodos.Click += btMarcarTodos_Click;
            // 
            // lbSrvcusto
            // 
            lbSrvcusto.AutoSize = true;
            lbSrvcusto.Location = new Point(582, 21);
            lbSrvcusto.Name = "lbSrvcusto";
            lbSrvcusto.Size = new Size(21, 13);
            lbSrvcusto.TabIndex = 64;
            lbSrvcusto.Text = "0%";
            // 
            // cbSrvcusto
            // 
            cbSrvcusto.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSrvcusto.FormattingEnabled = true;
            cbSrvcusto.Location = new Point(230, 18);
            cbSrvcusto.Name = "cbSrvcusto";
            cbSrvcusto.Size = new Size(170, 21);
            cbSrvcusto.TabIndex = 63;
            // 
            // tbSrvcusto
            // 
            tbSrvcusto.Location = new Point(157, 18);
            tbSrvcusto.Name = "tbSrvcusto";
            tbSrvcusto.ReadOnly = true;
            tbSrvcusto.Size = new Size(67, 20);
            tbSrvcusto.TabIndex = 62;
            // 
            // pbSrvcusto
            // 
            pbSrvcusto.Location = new Point(406, 16);
            pbSrvcusto.Name = "pbSrvcusto";
            pbSrvcusto.Size = new Size(170, 23);
            pbSrvcusto.TabIndex = 61;
            // 
            // ckbSrvcusto
            // 
            ckbSrvcusto.AutoSize = true;
            ckbSrvcusto.Location = new Point(8, 20);
            ckbSrvcusto.Name = "ckbSrvcusto";
            ckbSrvcusto.Size = new Size(69, 17);
            ckbSrvcusto.TabIndex = 60;
            ckbSrvcusto.Text = "SrvCusto";
            ckbSrvcusto.UseVisualStyleBackColor = true;
            ckbSrvcusto.CheckedChanged += ckbSrvcusto_CheckedChanged;
            // 
            // lbAbswproj
            // 
            lbAbswproj.AutoSize = true;
            lbAbswproj.Location = new Point(582, 319);
            lbAbswproj.Name = "lbAbswproj";
            lbAbswproj.Size = new Size(21, 13);
            lbAbswproj.TabIndex = 59;
            lbAbswproj.Text = "0%";
            // 
            // cbAbswproj
            // 
            cbAbswproj.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAbswproj.FormattingEnabled = true;
            cbAbswproj.Location = new Point(230, 315);
            cbAbswproj.Name = "cbAbswproj";
            cbAbswproj.Size = new Size(170, 21);
            cbAbswproj.TabIndex = 58;
            // 
            // tbAbswproj
            // 
            tbAbswproj.Location = new Point(157, 315);
            tbAbswproj.Name = "tbAbswproj";
            tbAbswproj.ReadOnly = true;
            tbAbswproj.Size = new Size(67, 20);
            tbAbswproj.TabIndex = 57;
            // 
            // pbAbswproj
            // 
            pbAbswproj.Location = new Point(406, 313);
            pbAbswproj.Name = "pbAbswproj";
            pbAbswproj.Size = new Size(170, 23);
            pbAbswproj.TabIndex = 56;
            // 
            // ckbAbswproj
            // 
            ckbAbswproj.AutoSize = true;
            ckbAbswproj.Location = new Point(8, 316);
            ckbAbswproj.Name = "ckbAbswproj";
            ckbAbswproj.Size = new Size(153, 17);
            ckbAbswproj.TabIndex = 55;
            ckbAbswproj.Text = "Controle de Abastecimento";
            ckbAbswproj.UseVisualStyleBackColor = true;
            ckbAbswproj.CheckedChanged += ckbAbswproj_CheckedChanged;
            // 
            // lbDevolucao
            // 
            lbDevolucao.AutoSize = true;
            lbDevolucao.Location = new Point(582, 292);
            lbDevolucao.Name = "lbDevolucao";
            lbDevolucao.Size = new Size(21, 13);
            lbDevolucao.TabIndex = 54;
            lbDevolucao.Text = "0%";
            // 
            // cbDevolucao
            // 
            cbDevolucao.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDevolucao.FormattingEnabled = true;
            cbDevolucao.Location = new Point(230, 288);
            cbDevolucao.Name = "cbDevolucao";
            cbDevolucao.Size = new Size(170, 21);
            cbDevolucao.TabIndex = 53;
            // 
            // tbDevolucao
            // 
            tbDevolucao.Location = new Point(157, 288);
            tbDevolucao.Name = "tbDevolucao";
            tbDevolucao.ReadOnly = true;
            tbDevolucao.Size = new Size(67, 20);
            tbDevolucao.TabIndex = 52;
            // 
            // pbDevolucao
            // 
            pbDevolucao.Location = new Point(406, 286);
            pbDevolucao.Name = "pbDevolucao";
            pbDevolucao.Size = new Size(170, 23);
            pbDevolucao.TabIndex = 51;
            // 
            // ckbDevolucao
            // 
            ckbDevolucao.AutoSize = true;
            ckbDevolucao.Location = new Point(8, 289);
            ckbDevolucao.Name = "ckbDevolucao";
            ckbDevolucao.Size = new Size(78, 17);
            ckbDevolucao.TabIndex = 50;
            ckbDevolucao.Text = "Devolução";
            ckbDevolucao.UseVisualStyleBackColor = true;
            ckbDevolucao.CheckedChanged += ckbDevolucao_CheckedChanged;
            // 
            // lbTradfcx
            // 
            lbTradfcx.AutoSize = true;
            lbTradfcx.Location = new Point(582, 265);
            lbTradfcx.Name = "lbTradfcx";
            lbTradfcx.Size = new Size(21, 13);
            lbTradfcx.TabIndex = 49;
            lbTradfcx.Text = "0%";
            // 
            // cbTradfcx
            // 
            cbTradfcx.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTradfcx.FormattingEnabled = true;
            cbTradfcx.Location = new Point(230, 261);
            cbTradfcx.Name = "cbTradfcx";
            cbTradfcx.Size = new Size(170, 21);
            cbTradfcx.TabIndex = 48;
            // 
            // tbTradfcx
            // 
            tbTradfcx.Location = new Point(157, 261);
            tbTradfcx.Name = "tbTradfcx";
            tbTradfcx.ReadOnly = true;
            tbTradfcx.Size = new Size(67, 20);
            tbTradfcx.TabIndex = 47;
            // 
            // pbTradfcx
            // 
            pbTradfcx.Location = new Point(406, 259);
            pbTradfcx.Name = "pbTradfcx";
            pbTradfcx.Size = new Size(170, 23);
            pbTradfcx.TabIndex = 46;
            // 
            // ckbTradfcx
            // 
            ckbTradfcx.AutoSize = true;
            ckbTradfcx.Location = new Point(8, 262);
            ckbTradfcx.Name = "ckbTradfcx";
            ckbTradfcx.Size = new Size(129, 17);
            ckbTradfcx.TabIndex = 45;
            ckbTradfcx.Text = "Fechamento de Caixa";
            ckbTradfcx.UseVisualStyleBackColor = true;
            ckbTradfcx.CheckedChanged += ckbTradfcx_CheckedChanged;
            // 
            // lbCompras
            // 
            lbCompras.AutoSize = true;
            lbCompras.Location = new Point(582, 238);
            lbCompras.Name = "lbCompras";
            lbCompras.Size = new Size(21, 13);
            lbCompras.TabIndex = 44;
            lbCompras.Text = "0%";
            // 
            // cbCompras
            // 
            cbCompras.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCompras.FormattingEnabled = true;
            cbCompras.Location = new Point(230, 234);
            cbCompras.Name = "cbCompras";
            cbCompras.Size = new Size(170, 21);
            cbCompras.TabIndex = 43;
            // 
            // tbCompras
            // 
            tbCompras.Location = new Point(157, 234);
            tbCompras.Name = "tbCompras";
            tbCompras.ReadOnly = true;
            tbCompras.Size = new Size(67, 20);
            tbCompras.TabIndex = 42;
            // 
            // pbCompras
            // 
            pbCompras.Location = new Point(406, 232);
            pbCompras.Name = "pbCompras";
            pbCompras.Size = new Size(170, 23);
            pbCompras.TabIndex = 41;
            // 
            // ckbCompras
            // 
            ckbCompras.AutoSize = true;
            ckbCompras.Location = new Point(8, 235);
            ckbCompras.Name = "ckbCompras";
            ckbCompras.Size = new Size(67, 17);
            ckbCompras.TabIndex = 40;
            ckbCompras.Text = "Compras";
            ckbCompras.UseVisualStyleBackColor = true;
            ckbCompras.CheckedChanged += ckbCompras_CheckedChanged;
            // 
            // lbExpedicao
            // 
            lbExpedicao.AutoSize = true;
            lbExpedicao.Location = new Point(582, 211);
            lbExpedicao.Name = "lbExpedicao";
            lbExpedicao.Size = new Size(21, 13);
            lbExpedicao.TabIndex = 39;
            lbExpedicao.Text = "0%";
            // 
            // cbExpedicao
            // 
            cbExpedicao.DropDownStyle = ComboBoxStyle.DropDownList;
            cbExpedicao.FormattingEnabled = true;
            cbExpedicao.Location = new Point(230, 207);
            cbExpedicao.Name = "cbExpedicao";
            cbExpedicao.Size = new Size(170, 21);
            cbExpedicao.TabIndex = 38;
            // 
            // tbExpedicao
            // 
            tbExpedicao.Location = new Point(157, 207);
            tbExpedicao.Name = "tbExpedicao";
            tbExpedicao.ReadOnly = true;
            tbExpedicao.Size = new Size(67, 20);
            tbExpedicao.TabIndex = 37;
            // 
            // pbExpedicao
            // 
            pbExpedicao.Location = new Point(406, 205);
            pbExpedicao.Name = "pbExpedicao";
            pbExpedicao.Size = new Size(170, 23);
            pbExpedicao.TabIndex = 36;
            // 
            // ckbExpedicao
            // 
            ckbExpedicao.AutoSize = true;
            ckbExpedicao.Location = new Point(8, 208);
            ckbExpedicao.Name = "ckbExpedicao";
            ckbExpedicao.Size = new Size(76, 17);
            ckbExpedicao.TabIndex = 35;
            ckbExpedicao.Text = "Expedição";
            ckbExpedicao.UseVisualStyleBackColor = true;
            ckbExpedicao.CheckedChanged += ckbExpedicao_CheckedChanged;
            // 
            // lbECF
            // 
            lbECF.AutoSize = true;
            lbECF.Location = new Point(582, 184);
            lbECF.Name = "lbECF";
            lbECF.Size = new Size(21, 13);
            lbECF.TabIndex = 34;
            lbECF.Text = "0%";
            // 
            // cbECF
            // 
            cbECF.DropDownStyle = ComboBoxStyle.DropDownList;
            cbECF.FormattingEnabled = true;
            cbECF.Location = new Point(230, 180);
            cbECF.Name = "cbECF";
            cbECF.Size = new Size(170, 21);
            cbECF.TabIndex = 33;
            // 
            // tbECF
            // 
            tbECF.Location = new Point(157, 180);
            tbECF.Name = "tbECF";
            tbECF.ReadOnly = true;
            tbECF.Size = new Size(67, 20);
            tbECF.TabIndex = 32;
            // 
            // pbECF
            // 
            pbECF.Location = new Point(406, 178);
            pbECF.Name = "pbECF";
            pbECF.Size = new Size(170, 23);
            pbECF.TabIndex = 31;
            // 
            // ckbECF
            // 
            ckbECF.AutoSize = true;
            ckbECF.Location = new Point(8, 181);
            ckbECF.Name = "ckbECF";
            ckbECF.Size = new Size(46, 17);
            ckbECF.TabIndex = 30;
            ckbECF.Text = "ECF";
            ckbECF.UseVisualStyleBackColor = true;
            ckbECF.CheckedChanged += ckbECF_CheckedChanged;
            // 
            // lbCrediario
            // 
            lbCrediario.AutoSize = true;
            lbCrediario.Location = new Point(582, 157);
            lbCrediario.Name = "lbCrediario";
            lbCrediario.Size = new Size(21, 13);
            lbCrediario.TabIndex = 29;
            lbCrediario.Text = "0%";
            // 
            // cbCrediario
            // 
            cbCrediario.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCrediario.FormattingEnabled = true;
            cbCrediario.Location = new Point(230, 153);
            cbCrediario.Name = "cbCrediario";
            cbCrediario.Size = new Size(170, 21);
            cbCrediario.TabIndex = 28;
            // 
            // tbCrediario
            // 
            tbCrediario.Location = new Point(157, 153);
            tbCrediario.Name = "tbCrediario";
            tbCrediario.ReadOnly = true;
            tbCrediario.Size = new Size(67, 20);
            tbCrediario.TabIndex = 27;
            // 
            // pbCrediario
            // 
            pbCrediario.Location = new Point(406, 151);
            pbCrediario.Name = "pbCrediario";
            pbCrediario.Size = new Size(170, 23);
            pbCrediario.TabIndex = 26;
            // 
            // ckbCrediario
            // 
            ckbCrediario.AutoSize = true;
            ckbCrediario.Location = new Point(8, 154);
            ckbCrediario.Name = "ckbCrediario";
            ckbCrediario.Size = new Size(67, 17);
            ckbCrediario.TabIndex = 25;
            ckbCrediario.Text = "Crediário";
            ckbCrediario.UseVisualStyleBackColor = true;
            ckbCrediario.CheckedChanged += ckbCrediario_CheckedChanged;
            // 
            // lbCheckout
            // 
            lbCheckout.AutoSize = true;
            lbCheckout.Location = new Point(582, 130);
            lbCheckout.Name = "lbCheckout";
            lbCheckout.Size = new Size(21, 13);
            lbCheckout.TabIndex = 24;
            lbCheckout.Text = "0%";
            // 
            // cbCheckout
            // 
            cbCheckout.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCheckout.FormattingEnabled = true;
            cbCheckout.Location = new Point(230, 126);
            cbCheckout.Name = "cbCheckout";
            cbCheckout.Size = new Size(170, 21);
            cbCheckout.TabIndex = 23;
            // 
            // tbCheckout
            // 
            tbCheckout.Location = new Point(157, 126);
            tbCheckout.Name = "tbCheckout";
            tbCheckout.ReadOnly = true;
            tbCheckout.Size = new Size(67, 20);
            tbCheckout.TabIndex = 22;
            // 
            // pbCheckout
            // 
            pbCheckout.Location = new Point(406, 124);
            pbCheckout.Name = "pbCheckout";
            pbCheckout.Size = new Size(170, 23);
            pbCheckout.TabIndex = 21;
            // 
            // ckbCheckout
            // 
            ckbCheckout.AutoSize = true;
            ckbCheckout.Location = new Point(8, 127);
            ckbCheckout.Name = "ckbCheckout";
            ckbCheckout.Size = new Size(72, 17);
            ckbCheckout.TabIndex = 20;
            ckbCheckout.Text = "Checkout";
            ckbCheckout.UseVisualStyleBackColor = true;
            ckbCheckout.CheckedChanged += ckbCheckout_CheckedChanged;
            // 
            // lbSiswproj
            // 
            lbSiswproj.AutoSize = true;
            lbSiswproj.Location = new Point(582, 103);
            lbSiswproj.Name = "lbSiswproj";
            lbSiswproj.Size = new Size(21, 13);
            lbSiswproj.TabIndex = 19;
            lbSiswproj.Text = "0%";
            // 
            // cbSiswproj
            // 
            cbSiswproj.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSiswproj.FormattingEnabled = true;
            cbSiswproj.Location = new Point(230, 99);
            cbSiswproj.Name = "cbSiswproj";
            cbSiswproj.Size = new Size(170, 21);
            cbSiswproj.TabIndex = 18;
            // 
            // tbSiswproj
            // 
            tbSiswproj.Location = new Point(157, 99);
            tbSiswproj.Name = "tbSiswproj";
            tbSiswproj.ReadOnly = true;
            tbSiswproj.Size = new Size(67, 20);
            tbSiswproj.TabIndex = 17;
            // 
            // pbSiswproj
            // 
            pbSiswproj.Location = new Point(406, 97);
            pbSiswproj.Name = "pbSiswproj";
            pbSiswproj.Size = new Size(170, 23);
            pbSiswproj.TabIndex = 16;
            // 
            // ckbSiswproj
            // 
            ckbSiswproj.AutoSize = true;
            ckbSiswproj.Location = new Point(8, 100);
            ckbSiswproj.Name = "ckbSiswproj";
            ckbSiswproj.Size = new Size(122, 17);
            ckbSiswproj.TabIndex = 15;
            ckbSiswproj.Text = "Sistema de Usuários";
            ckbSiswproj.UseVisualStyleBackColor = true;
            ckbSiswproj.CheckedChanged += ckbSiswproj_CheckedChanged;
            // 
            // lbTradewin
            // 
            lbTradewin.AutoSize = true;
            lbTradewin.Location = new Point(582, 76);
            lbTradewin.Name = "lbTradewin";
            lbTradewin.Size = new Size(21, 13);
            lbTradewin.TabIndex = 14;
            lbTradewin.Text = "0%";
            // 
            // lbMasterEn
            // 
            lbMasterEn.AutoSize = true;
            lbMasterEn.Location = new Point(582, 48);
            lbMasterEn.Name = "lbMasterEn";
            lbMasterEn.Size = new Size(21, 13);
            lbMasterEn.TabIndex = 13;
            lbMasterEn.Text = "0%";
            // 
            // cbTradewinInstalacao
            // 
            cbTradewinInstalacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTradewinInstalacao.FormattingEnabled = true;
            cbTradewinInstalacao.Location = new Point(230, 72);
            cbTradewinInstalacao.Name = "cbTradewinInstalacao";
            cbTradewinInstalacao.Size = new Size(170, 21);
            cbTradewinInstalacao.TabIndex = 12;
            // 
            // tbTradewinAtual
            // 
            tbTradewinAtual.Location = new Point(157, 72);
            tbTradewinAtual.Name = "tbTradewinAtual";
            tbTradewinAtual.ReadOnly = true;
            tbTradewinAtual.Size = new Size(67, 20);
            tbTradewinAtual.TabIndex = 11;
            // 
            // pbTradewin
            // 
            pbTradewin.Location = new Point(406, 70);
            pbTradewin.Name = "pbTradewin";
            pbTradewin.Size = new Size(170, 23);
            pbTradewin.TabIndex = 10;
            // 
            // ckbTradewin
            // 
            ckbTradewin.AutoSize = true;
            ckbTradewin.Location = new Point(8, 73);
            ckbTradewin.Name = "ckbTradewin";
            ckbTradewin.Size = new Size(103, 17);
            ckbTradewin.TabIndex = 9;
            ckbTradewin.Text = "Estoque / Fiscal";
            ckbTradewin.UseVisualStyleBackColor = true;
            ckbTradewin.CheckedChanged += ckbTradewin_CheckedChanged;
            // 
            // cbMasterenInstalacao
            // 
            cbMasterenInstalacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMasterenInstalacao.FormattingEnabled = true;
            cbMasterenInstalacao.Location = new Point(230, 45);
            cbMasterenInstalacao.Name = "cbMasterenInstalacao";
            cbMasterenInstalacao.Size = new Size(170, 21);
            cbMasterenInstalacao.TabIndex = 8;
            // 
            // tbMasterenAtual
            // 
            tbMasterenAtual.Location = new Point(157, 45);
            tbMasterenAtual.Name = "tbMasterenAtual";
            tbMasterenAtual.ReadOnly = true;
            tbMasterenAtual.Size = new Size(67, 20);
            tbMasterenAtual.TabIndex = 7;
            // 
            // pbMasterEn
            // 
            pbMasterEn.Location = new Point(406, 44);
            pbMasterEn.Name = "pbMasterEn";
            pbMasterEn.Size = new Size(170, 23);
            pbMasterEn.TabIndex = 6;
            // 
            // ckbMasterEn
            // 
            ckbMasterEn.AutoSize = true;
            ckbMasterEn.Location = new Point(8, 47);
            ckbMasterEn.Name = "ckbMasterEn";
            ckbMasterEn.Size = new Size(75, 17);
            ckbMasterEn.TabIndex = 5;
            ckbMasterEn.Text = "Financeiro";
            ckbMasterEn.UseVisualStyleBackColor = true;
            ckbMasterEn.CheckedChanged += ckbMasterEn_CheckedChanged;
            // 
            // lbDescricao
            // 
            lbDescricao.Location = new Point(9, 10);
            lbDescricao.Name = "lbDescricao";
            lbDescricao.Size = new Size(482, 34);
            lbDescricao.TabIndex = 4;
            lbDescricao.Text = "Selecione quais aplicativos deseja instalar no seu computador:";
            // 
            // frmTerceiroPasso
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(820, 574);
            Controls.Add(btAnterior);
            Controls.Add(btCancelar);
            Controls.Add(btConcluido);
            Controls.Add(PainelDireita);
            Controls.Add(PainelEsquerda);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmTerceiroPasso";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Instalação ERP GalraRo - Passo 3";
            Load += frmTerceiroPasso_Load;
            ((System.ComponentModel.ISupportInitialize)pbLogo).EndInit();
            PainelEsquerda.ResumeLayout(false);
            PainelDireita.ResumeLayout(false);
            PainelDireita.PerformLayout();
            gbStatus.ResumeLayout(false);
            gbStatus.PerformLayout();
            gbAplicativos.ResumeLayout(false);
            gbAplicativos.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        private PictureBox pbLogo;
        private Panel PainelEsquerda;
        private Button btConcluido;
        private Button btCancelar;
        private Button btAnterior;
        private Panel PainelDireita;
        private Label lbDescricao;
        private GroupBox gbAplicativos;
        private ProgressBar pbMasterEn;
        private CheckBox ckbMasterEn;
        private Label lbAplicativo;
        private Label lbVersaoInstalacao;
        private Label lbVersaoAtual;
        private ComboBox cbMasterenInstalacao;
        private TextBox tbMasterenAtual;
        private ComboBox cbTradewinInstalacao;
        private TextBox tbTradewinAtual;
        private ProgressBar pbTradewin;
        private CheckBox ckbTradewin;
        private Button btInstalar;
        private Label lbTradewin;
        private Label lbMasterEn;
        private Label lbSrvcusto;
        private ComboBox cbSrvcusto;
        private TextBox tbSrvcusto;
        private ProgressBar pbSrvcusto;
        private CheckBox ckbSrvcusto;
        private Label lbAbswproj;
        private ComboBox cbAbswproj;
        private TextBox tbAbswproj;
        private ProgressBar pbAbswproj;
        private CheckBox ckbAbswproj;
        private Label lbDevolucao;
        private ComboBox cbDevolucao;
        private TextBox tbDevolucao;
        private ProgressBar pbDevolucao;
        private CheckBox ckbDevolucao;
        private Label lbTradfcx;
        private ComboBox cbTradfcx;
        private TextBox tbTradfcx;
        private ProgressBar pbTradfcx;
        private CheckBox ckbTradfcx;
        private Label lbCompras;
        private ComboBox cbCompras;
        private TextBox tbCompras;
        private ProgressBar pbCompras;
        private CheckBox ckbCompras;
        private Label lbExpedicao;
        private ComboBox cbExpedicao;
        private TextBox tbExpedicao;
        private ProgressBar pbExpedicao;
        private CheckBox ckbExpedicao;
        private Label lbECF;
        private ComboBox cbECF;
        private TextBox tbECF;
        private ProgressBar pbECF;
        private CheckBox ckbECF;
        private Label lbCrediario;
        private ComboBox cbCrediario;
        private TextBox tbCrediario;
        private ProgressBar pbCrediario;
        private CheckBox ckbCrediario;
        private Label lbCheckout;
        private ComboBox cbCheckout;
        private TextBox tbCheckout;
        private ProgressBar pbCheckout;
        private CheckBox ckbCheckout;
        private Label lbSiswproj;
        private ComboBox cbSiswproj;
        private TextBox tbSiswproj;
        private ProgressBar pbSiswproj;
        private CheckBox ckbSiswproj;
        private Button btMarcarTodos;
        private ProgressBar pbStatus;
        private Label lbStatus;
        private Label lbDownload;
        private GroupBox gbStatus;
    }
}
