using System.Drawing;
using System.Windows.Forms;

namespace SetupERPGalraroFramework
{
    partial class frmSegundoPasso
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
            pbLogo = new PictureBox();
            PainelEsquerda = new Panel();
            btProximo = new Button();
            btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)pbLogo).BeginInit();
            PainelEsquerda.SuspendLayout();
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
            // btProximo
            // 
            btProximo.Location = new Point(617, 539);
            btProximo.Name = "btProximo";
            btProximo.Size = new Size(75, 23);
            btProximo.TabIndex = 2;
            btProximo.Text = "Próximo >";
            btProximo.UseVisualStyleBackColor = true;
            btProximo.Click += btProximo_Click;
            // 
            // btCancelar
            // 
            btCancelar.Location = new Point(733, 539);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 3;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            btCancelar.Click += btCancelar_Click;
            // 
            // frmSegundoPasso
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(820, 574);
            Controls.Add(btCancelar);
            Controls.Add(btProximo);
            Controls.Add(PainelEsquerda);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmSegundoPasso";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Instalação ERP GalraRo - Passo 2";
            ((System.ComponentModel.ISupportInitialize)pbLogo).EndInit();
            PainelEsquerda.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        private PictureBox pbLogo;
        private Panel PainelEsquerda;
        private Button btProximo;
        private Button btCancelar;
    }
}
