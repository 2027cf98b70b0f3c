/*
 * Builds a modal dialog at run time with one label and text box for each enabled field, stacked
 * down the running y offset. On OK it copies the typed values into Form1's fields and into
 * config.dadosDigitados.valor. A field that is not shown keeps a null text box, and OK turns it
 * into an empty string, so every accepted dialog overwrites all earlier values. Cancel changes
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR
{
    /// <summary>
    /// Dados digitados antes do ensaio, os que config.dadosDigitados habilita: identificação (com a
    /// última quando carregaUltimaID), operador, temperatura e umidade e os campos extras.
    /// </summary>
    public class FormDadosDigitados : Form
    {
        Form1 pai;
        DadosDigitados dados;
        internal TextBox textBoxID, textBoxOperador, textBoxTemperatura, textBoxUmidade;
        internal TextBox[] textBoxValor = new TextBox[6];
        internal Button btnOK;
        /// <summary>
        /// This is the top of the next free row, which campo advances by 28. The buttons and
        /// ClientSize are placed from its final value, so every field has to be added before them.
        /// </summary>
        int y = 12;

        public FormDadosDigitados(Form1 _pai)
        {
            pai = _pai;
            dados = pai.config.dadosDigitados;
            Text = "Dados do ensaio";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            if (dados.pedeIdentificacao)
                textBoxID = campo("Identificação", dados.carregaUltimaID ? pai.idPreenchido : "");
            if (dados.pedeOperador)
                textBoxOperador = campo("Operador", pai.operadorPreenchido);
            if (dados.pedeTempUmid)
            {
                textBoxTemperatura = campo("Temperatura", pai.temperaturaPreenchida);
                textBoxUmidade = campo("Umidade", pai.umidadePreenchida);
            }
            // The six extra fields share one index across mostrar, nome and valor. Each shown
            // field starts with its last stored value.
            for (int i = 0; i < 6; i++)
                if (dados.mostrar[i])
                    textBoxValor[i] = campo(dados.nome[i], dados.valor[i]);

            // Example: three fields leave y at 12+3*28=96, which puts the buttons at 102 and makes
            // the client area 136 high.
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(204, y + 6) };
            Button btnCancela = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(288, y + 6) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancela);
            // Enter and Esc act on the two buttons. A button's DialogResult closes the dialog
            // after its Click handler has run.
            AcceptButton = btnOK;
            CancelButton = btnCancela;
            ClientSize = new Size(376, y + 40);
        }

        TextBox campo(string nome, string valor)
        {
            Controls.Add(new Label { Text = nome, Location = new Point(12, y + 3), AutoSize = true });
            TextBox textBox = new TextBox { Text = valor, Location = new Point(124, y), Width = 240 };
            Controls.Add(textBox);
            y += 28;
            return textBox;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // A hidden field is written as an empty string rather than keeping its earlier value.
            pai.idPreenchido = (textBoxID != null) ? textBoxID.Text : "";
            pai.operadorPreenchido = (textBoxOperador != null) ? textBoxOperador.Text : "";
            pai.temperaturaPreenchida = (textBoxTemperatura != null) ? textBoxTemperatura.Text : "";
            pai.umidadePreenchida = (textBoxUmidade != null) ? textBoxUmidade.Text : "";
            for (int i = 0; i < 6; i++)
                dados.valor[i] = (textBoxValor[i] != null) ? textBoxValor[i].Text : "";
        }
    }
}
