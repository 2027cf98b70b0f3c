/*
 * Builds a two-column dialog with one label and text box for each field that
 * resultado.dadosDigitadosFinal marks as shown. On OK it writes each shown box's text into that
 * object's valor. Hidden fields keep their earlier valor, whereas FormDadosDigitados blanks them.
 */
using System;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Dados digitados no fim do ensaio (config.dadosDigitadosFinal), pedidos antes de gravar o relatório.
    public class FormFinal : Form {
        DadosDigitadosFinal dados;
        internal TextBox[] textBoxValor = new TextBox[6];
        internal Button btnOK = new Button();

        public FormFinal(Form1 pai, Resultado resultado) {
            dados = resultado.dadosDigitadosFinal;
            // The table auto-sizes, and the form uses GrowAndShrink, so the window takes its size
            // from the table.
            TableLayoutPanel tabela = new TableLayoutPanel();
            tabela.AutoSize = true;
            tabela.ColumnCount = 2;
            tabela.Dock = DockStyle.Fill;
            tabela.Padding = new Padding(8);
            // The boxes start empty; the stored valor is not shown.
            for (int i = 0; i < 6; i++)
                if (dados.mostrar[i]) {
                    Label nome = new Label();
                    nome.Anchor = AnchorStyles.Left;
                    nome.AutoSize = true;
                    nome.Text = dados.nome[i];
                    textBoxValor[i] = new TextBox();
                    textBoxValor[i].Width = 300;
                    tabela.Controls.Add(nome);
                    tabela.Controls.Add(textBoxValor[i]);
                }
            btnOK.Anchor = AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // OK is fixed at column 1, row 6. That is below the six possible field rows, 0 to 5.
            tabela.Controls.Add(btnOK, 1, 6);
            Controls.Add(tabela);
            // Só fecha pelo OK, que preenche os valores.
            AcceptButton = btnOK;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Dados finais do ensaio";
            TopMost = true;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // The mostrar check must match the constructor's, because the text box of a hidden
            // index is null.
            for (int i = 0; i < 6; i++)
                if (dados.mostrar[i])
                    dados.valor[i] = textBoxValor[i].Text;
        }
    }
}
