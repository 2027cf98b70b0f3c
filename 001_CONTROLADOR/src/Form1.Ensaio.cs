/*
 * Lets the user choose, load and start a test from the main window. The test combo lists the .ens
 * files, and a selection passes through comboBoxEnsaios_SelectedIndexChanged to carregaEnsaio.
 * That method replaces ensaio only when the XML reads without an exception, then fits the five
 * indicator panels to the test's tester model. btnInicia_Click and verificaParcial both end in
 * iniciaEnsaio, which clears the previous verdict and readings and runs ExecutaEnsaio.Inicia on a
 * background STA thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace CONTROLADOR
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Preenche comboBoxEnsaios com os arquivos .ens da pasta ensaios e escolhe o de rsc/config.
        /// </summary>
        void carregaListaEnsaios()
        {
            comboBoxEnsaios.Items.Clear();
            if (Directory.Exists("ensaios"))
                foreach (string arq in Directory.GetFiles("ensaios", "*.ens").OrderBy(a => a))
                    comboBoxEnsaios.Items.Add(Path.GetFileName(arq));
            // After Clear the index is -1, so a name found in the list fires SelectedIndexChanged
            // and reloads that file from the ensaios folder.
            comboBoxEnsaios.SelectedItem = Path.GetFileName(ensaio.arquivo);
        }

        /// <summary>
        /// Carrega o arquivo de ensaio e ajusta os painéis ao testador dele.
        /// </summary>
        bool carregaEnsaio(string arquivo)
        {
            // Parsing into a fresh object leaves the current ensaio untouched when the file fails
            // to read.
            ConfigEnsaio novo = new ConfigEnsaio();
            try
            {
                novo.carregaXML(arquivo);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "Erro ao ler o arquivo de ensaio " + arquivo);
                MessageBox.Show("Não foi possível ler o arquivo de ensaio: " + arquivo, "Erro de leitura", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            ensaio = novo;
            // The panels follow the model named in the test file, which can differ from the
            // connected model that comunicacaoAberta applies.
            painelIndicadorHP.ajustaLayout(ensaio.testador);
            painelIndicadorGB.ajustaLayout(ensaio.testador);
            painelIndicadorIR.ajustaLayout(ensaio.testador);
            painelIndicadorLC.ajustaLayout(ensaio.testador);
            painelIndicadorTF.ajustaLayout(ensaio.testador);
            // zera posta nos painéis (BeginInvoke): só com a janela já criada
            if (IsHandleCreated)
                zeraIndicadores();
            return true;
        }

        void zeraIndicadores()
        {
            painelIndicadorHP.zera();
            painelIndicadorGB.zera();
            painelIndicadorIR.zera();
            painelIndicadorLC.zera();
            painelIndicadorTF.zera();
        }

        /// <summary>
        /// Oferece a retomada de um ensaio interrompido (arquivo .parcial em resultados/parciais).
        /// </summary>
        void verificaParcial()
        {
            if (!Directory.Exists("resultados/parciais"))
                return;
            foreach (string arq in Directory.GetFiles("resultados/parciais", "*.parcial"))
            {
                // Partial files are offered one at a time. The first one accepted ends the loop,
                // so later files are not asked about in this call.
                if (MessageBox.Show("Há um ensaio interrompido: " + Path.GetFileNameWithoutExtension(arq) + ". Deseja retomá-lo?", "Ensaio parcial", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    continue;
                XmlDocument doc = new XmlDocument();
                doc.Load(arq);
                string arquivo = doc.SelectNodes("/Resultado/outras/arquivo")[0].InnerText;
                // Setting the combo first loads the file from the ensaios folder. carregaEnsaio
                // then loads again from the path stored in the partial result.
                comboBoxEnsaios.SelectedItem = Path.GetFileName(arquivo);
                if (carregaEnsaio(arquivo))
                    iniciaEnsaio(new ExecutaEnsaio(this, arq));
                // The method returns even when loading failed, so no other partial file is
                // offered.
                return;
            }
        }

        void comboBoxEnsaios_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 after Items.Clear, and nothing is loaded in that case.
            if (comboBoxEnsaios.SelectedIndex >= 0)
                carregaEnsaio(Path.Combine("ensaios", comboBoxEnsaios.SelectedItem.ToString()));
        }

        void btnInicia_Click(object sender, EventArgs e)
        {
            // A null configHP is treated as no test loaded, and the start is blocked.
            if (ensaio.configHP == null)
            {
                MessageBox.Show("Escolha o arquivo de ensaio.", "Ensaio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The dialog appears only when at least one field is enabled. Any close other than OK
            // cancels the start, and on OK its handler has already copied the values.
            if (config.dadosDigitados.habilitadoAlgum())
                using (FormDadosDigitados formDados = new FormDadosDigitados(this))
                    if (formDados.ShowDialog(this) != DialogResult.OK)
                        return;
            iniciaEnsaio(new ExecutaEnsaio(this));
        }

        /// <summary>
        /// Roda o ensaio numa thread própria; ExecutaEnsaio.Inicia reabilita os botões ao terminar.
        /// </summary>
        void iniciaEnsaio(ExecutaEnsaio executaEnsaio)
        {
            btnInicia.Enabled = false;
            // Disabling the combo keeps SelectedIndexChanged from replacing ensaio while a test
            // runs.
            comboBoxEnsaios.Enabled = false;
            // sem o veredicto e as leituras do ensaio anterior
            labelResultadoFinal.Text = "";
            labelResultadoFinal.ResetBackColor();
            zeraIndicadores();
            // IsBackground lets the process end when the window closes, even during a test.
            // SetApartmentState must come before Start, or it throws.
            Thread thread = new Thread(executaEnsaio.Inicia);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        void btnStop_Click(object sender, EventArgs e)
        {
            // Only the flag is set; the test thread is neither stopped nor joined here.
            interrompeEnsaio = true;
        }
    }
}
