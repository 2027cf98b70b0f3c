/*
 * User control that edits three values: an instruction, an image file and an observation. It shows
 * three labelled text boxes in a three-column table, plus a button that browses for the image. The
 * text boxes are public, so ConfigMedida.preencheControles and extraiControles read and write them
 * directly; the control keeps no other state.
 */
using System;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Edita a instrução, o arquivo de imagem e a observação de uma medida.
    /// </summary>
    public class ControlInstrucaoImagemObs : UserControl
    {
        public TextBox textBoxInstrucao = new TextBox();
        public TextBox textBoxImagem = new TextBox();
        public TextBox textBoxObservacao = new TextBox();
        private Button buttonImagem = new Button();

        public ControlInstrucaoImagemObs()
        {
            TableLayoutPanel tabela = new TableLayoutPanel();
            tabela.Dock = DockStyle.Fill;
            tabela.ColumnCount = 3;
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tabela.RowCount = 3;
            // The two multiline rows share the remaining height equally, while the image row keeps
            // a fixed 29 px.
            tabela.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tabela.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tabela.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            textBoxInstrucao.Multiline = true;
            textBoxInstrucao.ScrollBars = ScrollBars.Vertical;
            textBoxObservacao.Multiline = true;
            textBoxObservacao.ScrollBars = ScrollBars.Vertical;
            buttonImagem.Text = "...";
            buttonImagem.Width = 30;
            buttonImagem.Click += buttonImagem_Click;
            string[] nomes = { "Instrução:", "Imagem:", "Observação:" };
            TextBox[] caixas = { textBoxInstrucao, textBoxImagem, textBoxObservacao };
            for (int i = 0; i < 3; i++) {
                tabela.Controls.Add(new Label { Text = nomes[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                caixas[i].Dock = DockStyle.Fill;
                tabela.Controls.Add(caixas[i], 1, i);
                // The instruction and observation boxes span columns 1–2; only the image row
                // leaves column 2 for the browse button.
                if (i != 1) tabela.SetColumnSpan(caixas[i], 2);
            }
            tabela.Controls.Add(buttonImagem, 2, 1);
            Controls.Add(tabela);
            Size = new System.Drawing.Size(422, 137);
        }

        private void buttonImagem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogo = new OpenFileDialog()) {
                dialogo.Filter = "Imagens|*.bmp;*.jpg;*.jpeg;*.png;*.gif|Todos os arquivos|*.*";
                // The dialog opens at the current path. If the user cancels, the text box is left
                // unchanged.
                dialogo.FileName = textBoxImagem.Text;
                if (dialogo.ShowDialog() == DialogResult.OK) textBoxImagem.Text = dialogo.FileName;
            }
        }
    }
}
