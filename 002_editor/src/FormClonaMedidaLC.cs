/*
 * Lets the user pick a 1-based range of the HGI7000 LC measures in form1.ensaio and an insertion
 * point, then copies that range and inserts the copies as one block. The constructor caps all
 * three spinners at the current measure count and disables OK when there are no measures. The OK
 * handler turns the range into 0-based indices, clones each item in order, inserts the batch,
 * marks form1 as modified and refreshes its LC grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace editor
{
    /// <summary>
    /// Clona um grupo de medidas LC do HGI7000 (da primeira à última, numeradas a partir de 1) e
    /// insere as cópias, na mesma ordem, depois da medida escolhida.
    /// </summary>
    public class FormClonaMedidaLC : Form
    {
        private Form1 form1;

        private NumericUpDown numericUpDownPrimeira;
        private NumericUpDown numericUpDownUltima;
        private NumericUpDown numericUpDownPosicao;
        private Button buttonOK = new Button();

        public FormClonaMedidaLC(Form1 _form1)
        {
            InitializeComponent();
            form1 = _form1;
            this.AcceptButton = buttonOK;

            int quant = form1.ensaio.configHGI7000LC.medidas.Count;
            numericUpDownPrimeira.Maximum = numericUpDownUltima.Maximum = numericUpDownPosicao.Maximum = quant;
            // By default the range ends at the last measure and the copies are inserted at the end
            // of the list.
            numericUpDownUltima.Value = numericUpDownPosicao.Value = quant;
            // Sem medidas não há o que clonar
            buttonOK.Enabled = quant > 0;
            CenterToScreen();
        }

        private void InitializeComponent()
        {
            int y = 12;
            numericUpDownPrimeira = LayoutMedida.Numerico(this, "Da medida:", 1, 1, 0, ref y);
            numericUpDownUltima = LayoutMedida.Numerico(this, "Até a medida:", 1, 1, 0, ref y);
            numericUpDownPosicao = LayoutMedida.Numerico(this, "Inserir após a medida:", 0, 1, 0, ref y);
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(122, y + 6);
            buttonOK.Click += buttonOK_Click;
            Controls.Add(buttonOK);
            ClientSize = new Size(320, y + 40);
            Text = "Clonar grupo de medidas LC";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int primeira = (int)numericUpDownPrimeira.Value - 1;
            int ultima = (int)numericUpDownUltima.Value - 1;
            List<ConfigMedidaHGI7000LC> clones = new List<ConfigMedidaHGI7000LC>();
            // If the first value is larger than the last, the loop runs zero times and an empty
            // block is inserted.
            for (int i = primeira; i <= ultima; i++)
            {
                ConfigMedidaHGI7000LC clone = new ConfigMedidaHGI7000LC();
                clone.Clonar(form1.ensaio.configHGI7000LC.medidas[i]);
                clones.Add(clone);
            }
            // A 1-based position n is the same as the 0-based index just after measure n. For
            // example, with 4 measures, cloning 2..3 at position 4 puts the copies at index 4,
            // after the old last measure, and position 0 puts them at the start.
            form1.ensaio.configHGI7000LC.medidas.InsertRange((int)numericUpDownPosicao.Value, clones);
            form1.controlModificado = true;
            form1.atualizaDataGridHGI7000LC();
            Close();
        }
    }
}
