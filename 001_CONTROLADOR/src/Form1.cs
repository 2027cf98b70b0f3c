using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CONTROLADOR
{
    /// <summary>
    /// Janela principal. O ensaio roda numa thread própria (Form1.Ensaio.cs) e lê e escreve os
    /// campos abaixo; os flags são lidos em laços de espera, por isso volatile.
    /// </summary>
    public partial class Form1 : Form
    {
        public Comunicacao comunicacao;
        public Config config;
        public ConfigEnsaio ensaio;
        public Mascara mascara;
        public FormInstrucao formInstrucao;

        public volatile bool ensaioExecutando, cancelaEnsaio, continuaEnsaio, interrompeEnsaio, medidaRefaz;
        public bool inicioRemotoAtivo;

        public byte opcaoPermissoes;
        public char[] passe;

        public byte testadorModelo;
        public int testadorFirmware, testadorNumSerie;

        public string idPreenchido = "", operadorPreenchido = "", temperaturaPreenchida = "", umidadePreenchida = "";

        public int ensaiosRealizados, ensaiosAprovados, ensaiosReprovados;
        public List<int> ensaiosDuracao = new List<int>();

        // Resultado lido da memória do testador e mostrado em richTextBoxResultados
        public Resultado resultadoEEPROM;

        public Form1()
        {
            InitializeComponent();

            ensaio = new ConfigEnsaio();
            mascara = new Mascara();
            passe = new char[4];
            comunicacao = new Comunicacao(this);
            config = new Config(this);

            // Pasta padrão dos resultados (no Windows o instalador a cria)
            Directory.CreateDirectory("resultados");
            Validacao.carrega();
            config.Carregar();
            if (File.Exists("rsc/id"))
            {
                string[] ultima = File.ReadAllLines("rsc/id");
                idPreenchido = ultima[0];
                operadorPreenchido = ultima[1];
            }
            carregaListaEnsaios();
        }

        // A comunicação é aberta com a janela já criada, pois as threads de conexão escrevem nela
        private void Form1_Load(object sender, EventArgs e)
        {
            comunicacao.conectar(false);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            verificaParcial();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            config.Gravar();
            comunicacao.desconectar();
        }

        // Chamada ao final da primeira conexão USB: ajusta os painéis ao testador conectado
        public void comunicacaoAberta()
        {
            painelIndicadorHP.ajustaLayout(testadorModelo);
            painelIndicadorGB.ajustaLayout(testadorModelo);
            painelIndicadorIR.ajustaLayout(testadorModelo);
            painelIndicadorLC.ajustaLayout(testadorModelo);
            painelIndicadorTF.ajustaLayout(testadorModelo);
        }

        // Mensagens de estado para o programa que comanda o CONTROLADOR remotamente
        public void clipboardEnvia(string texto)
        {
            if (inicioRemotoAtivo)
                BeginInvoke(new MethodInvoker(() => Clipboard.SetText(texto)));
        }

        public void indicadoresFinalizaEnsaio(bool aprovado)
        {
            Utils.SynchronizedInvoke(labelResultadoFinal, () =>
            {
                labelResultadoFinal.Text = aprovado ? "APROVADO" : "REPROVADO";
                labelResultadoFinal.BackColor = aprovado ? Color.Green : Color.Red;
            });
        }

        // Guarda a última identificação e operador (rsc/id), oferecidos no próximo ensaio (dadosDigitados.carregaUltimaID)
        public void grava_id(string id, string operador)
        {
            idPreenchido = id;
            operadorPreenchido = operador;
            File.WriteAllLines("rsc/id", new string[] { id, operador });
        }

        // Lê da memória do testador o resultado escolhido ("n/N") e o mostra
        private void comboBoxResultados_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxResultados.SelectedIndex < 0 || ensaioExecutando)
                return;

            // Quantidade de partes do registro conforme o leiaute do modelo (Resultado.cs)
            int partes = 8;
            if (testadorModelo == Testador.LGI2000)
                partes = 3;
            else if (testadorModelo == Testador.HG371 || testadorModelo == Testador.HG371TF371 || testadorModelo == Testador.HGF148)
                partes = 2;

            byte[] buffer = new byte[partes * 60];
            richTextBoxResultados.Clear();
            labelArquivoEEPROM.Text = "";
            resultadoEEPROM = null;
            for (int parte = 0; parte < partes; parte++)
                if (comunicacao.solicitaResultadoEEPROM(comboBoxResultados.SelectedIndex + 1, parte, ref buffer) != TipoResposta.RESULTADO_EEPROM)
                {
                    richTextBoxResultados.Text = "Erro na leitura do resultado " + comboBoxResultados.Text;
                    return;
                }
            comunicacao.solicitaSaidaModoEscravo();

            resultadoEEPROM = new Resultado(this, buffer);
            new ResultadoTXT(this, resultadoEEPROM).imprimeTelaResultadoTXT();
        }

        // Grava o resultado mostrado no formato escolhido nas opções EEPROM
        private void btnGravaEEPROM_Click(object sender, EventArgs e)
        {
            string arquivo = null;

            if (resultadoEEPROM == null)
                return;

            if (radioButtonEEPROMPDF.Checked)
                arquivo = new ResultadoPDF(this, resultadoEEPROM).gravaResultadoPDF();
            else if (radioButtonEEPROMTXT.Checked || radioButtonEEPROMTXTUnico.Checked)
                arquivo = new ResultadoTXT(this, resultadoEEPROM).gravaResultadoTXT(radioButtonEEPROMTXTUnico.Checked, "");
            else if (radioButtonEEPROMExcel.Checked)
            {
                ConfigEnsaio configExcel = new ConfigEnsaio();
                configExcel.gravacaoResultados.modeloExcel = textBoxEEPROMModeloExcel.Text;
                configExcel.gravacaoResultados.excelAbre = checkBoxEEPROMExcelAbre.Checked;
                configExcel.gravacaoResultados.excelPDF = checkBoxEEPROMExcelPDF.Checked;
                arquivo = new ResultadoExcel(configExcel, resultadoEEPROM).gravaResultado();
            }

            labelArquivoEEPROM.Text = String.IsNullOrEmpty(arquivo) ? "Resultado não gravado." : "Gravado em: " + arquivo;
        }

        private void menuRelatorioValidacao_Click(object sender, EventArgs e)
        {
            Validacao.geraRelatorio();
        }

        // Liga e desliga o envio contínuo de pacotes de debug; o eco do testador aparece em textoSaida
        private void menuDebugUSB_Click(object sender, EventArgs e)
        {
            if (ensaioExecutando)
                menuDebugUSB.Checked = false;
            else if (menuDebugUSB.Checked)
            {
                cancelaEnsaio = false;
                btnInicia.Enabled = false;
                Thread thread = new Thread(() => { new ExecutaEnsaio(this).streamDebugUSB(); cancelaEnsaio = false; });
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                cancelaEnsaio = true;
                btnInicia.Enabled = true;
            }
        }
    }
}
