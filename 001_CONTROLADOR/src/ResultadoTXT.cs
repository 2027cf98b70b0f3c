/*
 * Builds a plain-text report of one electrical safety test result and sends it either to a file or
 * to the main form's rich text box. gerarTXT builds the header, optional tester, company and
 * client data, then each test section in the configured order, and the final verdict. Every line
 * goes through novaLinha, which checks the shared gravaArquivo flag to decide where the line goes.
 * gravaResultadoTXT picks a file name, opens a UTF-8 writer, sets the flag and runs gerarTXT.
 * imprimeTelaResultadoTXT clears the flag so the same lines are queued to the UI thread instead.
 */
using Serilog;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

#nullable enable

namespace CONTROLADOR
{
    class ResultadoTXT
    {
        private Form1 pai;
        private Resultado resultado;
        /// <summary>
        /// Routing switch read by novaLinha on every line: true writes to sw, false queues the line
        /// for the screen.
        /// </summary>
        private Boolean gravaArquivo = false;
        private FileStream? fs = null;
        private StreamWriter? sw = null;
        /// <summary>
        /// Running measurement number shared by all test sections, so numbering keeps going across
        /// HP, GB, IR, LC and TF rather than restarting in each one.
        /// </summary>
        private int numeroMedida;
        /// <summary>
        /// File-naming settings come from the test configuration; the two-argument constructor
        /// leaves diretorioResultados null and both flags false.
        /// </summary>
        private string diretorioResultados;
        private Boolean tipoNome;
        private Boolean dataHoraNome;
        private readonly ILogger log;

        // vai ter delegates para atualiza de tela
        private delegate void EscreveTelaDelegate(string texto);
        /// <summary>
        /// Bound to escreveTela so that novaLinha can pass it to BeginInvoke on the rich text box.
        /// </summary>
        EscreveTelaDelegate escreveTelaDelegate;

        /// <summary>
        /// Copies the result-folder and naming options from the test configuration; the Resultado
        /// is kept by reference and read when a report is generated.
        /// </summary>
        public ResultadoTXT(Form1 _pai, ConfigEnsaio _ensaio, Resultado _resultado)
        {
            pai = _pai;
            resultado = _resultado;
            diretorioResultados = _ensaio.gravacaoResultados.diretorioResultados;
            tipoNome = _ensaio.gravacaoResultados.tipoNome;
            dataHoraNome = _ensaio.gravacaoResultados.dataHoraNome;

            escreveTelaDelegate = escreveTela;

            log = Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// With no configuration, diretorioResultados stays null, so a per-result file falls back
        /// to the executable's folder, and the name is built only from the id, or from the
        /// timestamp when there is no id.
        /// </summary>
        public ResultadoTXT(Form1 _pai, Resultado _resultado)
        {
            pai = _pai;
            resultado = _resultado;
            tipoNome = false;
            dataHoraNome = false;

            escreveTelaDelegate = escreveTela;

            log = Log.ForContext<Comunicacao>();
        }

        /**
         * Escreve uma nova linha no arquivo TXT    
         */
        private void novaLinha(string linha)
        {
            if (gravaArquivo)
            {
                // Reached only after gravaResultadoTXT has set sw, because gravaArquivo turns true
                // only after the writer is opened.
                sw!.WriteLine(linha);
            }
            else
            {
                // BeginInvoke queues escreveTela on the UI thread and returns at once. Queued
                // lines are appended in the order they were posted.
                pai.richTextBoxResultados.BeginInvoke(escreveTelaDelegate, new object[] { linha });
            }
        }

        /**
         * Grava o resultado do ensaio on um arquivo no formato TXT selecionado
         */
        public string? gravaResultadoTXT(Boolean arquivoUnico, string nomeArquivoUnico)
        {
            string nomeArq;
            FileMode gravacao;
            
            if (arquivoUnico)
            {
                // A relative default path, so it is resolved against the process's current
                // directory rather than the executable's folder.
                if (String.IsNullOrEmpty(nomeArquivoUnico)) nomeArq = "resultados/resultados.txt";
                else nomeArq = nomeArquivoUnico;
                // Append makes every report accumulate in the same file, which is why gerarTXT
                // ends each report with blank lines.
                gravacao = FileMode.Append;
            }
            else
            {
                // Monta nome de arquivo a partir do diretório desejado
                string nomeArquivoTXT;
                if (String.IsNullOrEmpty(diretorioResultados))
                {
                    // With no folder configured, a "resultados" subfolder next to the executable
                    // is used if it exists; otherwise the executable's own folder.
                    nomeArquivoTXT = Path.GetDirectoryName(Application.ExecutablePath) + "\\resultados";
                    if (!Directory.Exists(nomeArquivoTXT))
                        nomeArquivoTXT = Path.GetDirectoryName(Application.ExecutablePath);
                }
                else
                {
                    nomeArquivoTXT = diretorioResultados;
                }

                // The warning does not stop the method: the open below is still attempted, and if
                // it fails the catch block reports that too.
                if (!Utils.IsDirectoryWritable(nomeArquivoTXT))
                    MessageBox.Show("Não é possível escrever no diretório selecionado. Isso pode ser causado " +
                        "pela ausência de permissão de escrita do Windows para o usuário atual nesse diretório, ou " +
                        "pelo bloqueio de um antivírus.", "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);

                nomeArquivoTXT += "\\";
                // Without an id the name is only the timestamp in dd-MM-yyyy-HH-mm-ss form. With
                // an id, for example tipoNome true, dataHoraNome false and tipoEquipamento
                // "MOTOR", the name is "MOTOR_" followed by Utils.nomeArquivo(id).
                if (String.IsNullOrEmpty(resultado.id))
                    nomeArquivoTXT += resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
                else
                {
                    if (tipoNome) nomeArquivoTXT += resultado.tipoEquipamento + "_";
                    nomeArquivoTXT += Utils.nomeArquivo(resultado.id);
                    if (dataHoraNome) nomeArquivoTXT += "_" + resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
                }
                nomeArq = nomeArquivoTXT + ".txt";

                // Never overwrites: if "X.txt" exists it tries "X(2).txt", then "X(3).txt", and so
                // on until a free name is found.
                int numeroCopia = 2;
                while (File.Exists(nomeArq))
                {
                    nomeArq = nomeArquivoTXT + "(" + numeroCopia.ToString() + ").txt";
                    numeroCopia++;
                }
                // Create is safe for per-result files because the loop above has already found a
                // name that does not exist.
                gravacao = FileMode.Create;
            }

            try
            {
                fs = new FileStream(nomeArq, gravacao);
                sw = new StreamWriter(fs, Encoding.UTF8);

                // Must be set before gerarTXT so that novaLinha writes to the file instead of the
                // screen.
                gravaArquivo = true;

                gerarTXT();

                // Fecha o arquivo
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Os resultados não puderam ser gravados no arquivo TXT: " + nomeArq,
                    "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro na gravação do arquivo: " + nomeArq);
                log.Debug(ex, "Exceção");
                // The file opened before the error is closed, so it is not left locked.
                try { sw?.Close(); fs?.Close(); } catch (IOException) { }
                // null tells the caller nothing was saved; on success the full path actually used
                // is returned, which may carry a "(n)" suffix.
                return null;
            }
            return nomeArq;
        }

        /**
         * Imprime o resultado do ensaio na tela
         * 
         * ATENÇÃO: Essa função retorna imediatamente sem de fato terminar o processo
         * de gerar as linhas na tela. O uso de delegates torna a função assíncrona
        */
        public void imprimeTelaResultadoTXT()
        {
            // Reset explicitly, since a previous gravaResultadoTXT call leaves the flag true.
            gravaArquivo = false;
            // A null result prints the single line "Vazio" instead of a report.
            if (resultado != null) gerarTXT();
            else novaLinha("Vazio");
        }

        /**
         * Entrada genérica para tanto apresentar na tela quanto gravar arquivo
         */
        private void gerarTXT()
        {
            // Reset for each report, so the numbering starts again at 1 in every report, even when
            // reports are appended to the same file.
            numeroMedida = 1;

            novaLinha("Relatório de ensaio de segurança elétrica");
            // The tester name comes from the form's current model, pai.testadorModelo, not from
            // the tester stored in the result.
            novaLinha("Equipamento de ensaio " + Testador.NomeTestador(pai.testadorModelo) + " - fornecedor: Fornecedora Exemplo S.A.");

            novaLinha("Data e hora: " + resultado.data.ToString());

            // These optional header lines are skipped only when the field equals the empty string.
            if (resultado.operador != "") novaLinha("Operador:    " + resultado.operador);
            if (resultado.arquivoEnsaio != "")
            {
                novaLinha("Arquivo de configuração do ensaio:");
                novaLinha("  " + resultado.arquivoEnsaio);
            }

            if (resultado.referencia != "") novaLinha("Referência:    " + resultado.referencia);
            if (resultado.tipoEquipamento != "") novaLinha("Tipo de equipamento sob teste: " + resultado.tipoEquipamento);
            novaLinha("Identificação do equipamento sob teste: " + resultado.id);

            // Fixed at six user-entered fields; each prints as "nome: valor" only when its mostrar
            // flag is set.
            for (int i = 0; i < 6; i++)
            {
                if (resultado.dadosDigitados.mostrar[i])
                {
                    novaLinha(resultado.dadosDigitados.nome[i] + ": " + resultado.dadosDigitados.valor[i]);
                }
            }

            // Dados do testador
            if (resultado.dadosTestador.mostrarRelatorio)
            {
                novaLinha("Testador: " + resultado.dadosTestador.modelo + " n° de série " + resultado.dadosTestador.numSerie);
                // The calibration line is written when at least one of the four calibration fields
                // has text; blank fields are still included in it.
                if (!String.IsNullOrEmpty(resultado.dadosTestador.certCalibracao) || 
                    !String.IsNullOrEmpty(resultado.dadosTestador.dataCalibracao) ||
                    !String.IsNullOrEmpty(resultado.dadosTestador.validadeCalibracao) ||
                    !String.IsNullOrEmpty(resultado.dadosTestador.orgaoCalibrador))
                    novaLinha("Calibração: " + resultado.dadosTestador.certCalibracao + " - Data: " +
                        resultado.dadosTestador.dataCalibracao + " Validade: " + resultado.dadosTestador.validadeCalibracao +
                        " Orgão: " + resultado.dadosTestador.orgaoCalibrador);
            }

            // Dados da empresa
            if (resultado.dadosEmpresa.mostrarRelatorio)
            {
                // All five company lines are written when the section is enabled, including empty
                // ones, which come out as blank lines.
                novaLinha(resultado.dadosEmpresa.linha1);
                novaLinha(resultado.dadosEmpresa.linha2);
                novaLinha(resultado.dadosEmpresa.linha3);
                novaLinha(resultado.dadosEmpresa.linha4);
                novaLinha(resultado.dadosEmpresa.linha5);
            }

            //Dados do Cliente
            if (resultado.dadosCliente.mostrarRelatorio)
            {
                novaLinha("Cliente: " + resultado.dadosCliente.nome);
                novaLinha("Cliente - endereço: " + resultado.dadosCliente.endereco);
            }


            // Escreve resultados HP, GB, IR, LC, TF por ordem de ensaio
            if (resultado.ordemHP == 1) escreveResultadoHP();
            // Each block of five checks writes the tests placed at one position, from 1 to 4, so
            // sections follow the configured test order. A test whose order is outside 1 to 4 is
            // not printed, and tests sharing a position print in HP, GB, IR, LC, TF sequence.
            if (resultado.ordemGB == 1) escreveResultadoGB();
            if (resultado.ordemIR == 1) escreveResultadoIR();
            if (resultado.ordemLC == 1) escreveResultadoLC();
            if (resultado.ordemTF == 1) escreveResultadoTF();

            if (resultado.ordemHP == 2) escreveResultadoHP();
            if (resultado.ordemGB == 2) escreveResultadoGB();
            if (resultado.ordemIR == 2) escreveResultadoIR();
            if (resultado.ordemLC == 2) escreveResultadoLC();
            if (resultado.ordemTF == 2) escreveResultadoTF();

            if (resultado.ordemHP == 3) escreveResultadoHP();
            if (resultado.ordemGB == 3) escreveResultadoGB();
            if (resultado.ordemIR == 3) escreveResultadoIR();
            if (resultado.ordemLC == 3) escreveResultadoLC();
            if (resultado.ordemTF == 3) escreveResultadoTF();

            if (resultado.ordemHP == 4) escreveResultadoHP();
            if (resultado.ordemGB == 4) escreveResultadoGB();
            if (resultado.ordemIR == 4) escreveResultadoIR();
            if (resultado.ordemLC == 4) escreveResultadoLC();
            if (resultado.ordemTF == 4) escreveResultadoTF();

            // The overall verdict comes from resultadoFinal, not from the individual measurement
            // results.
            if (resultado.resultadoFinal)
                novaLinha("Resultado final: APROVADO");
            else
                novaLinha("Resultado final: REPROVADO");

            // Two blank lines separate reports when several are appended to one file.
            novaLinha(" ");
            novaLinha(" ");
        }

        /**
         * Imprime os resultados do Hi-Pot
         */
        private void escreveResultadoHP()
        {
            // Cabeçalho
            if (resultado.resultadoHP.quantMedidas > 0)
            {
                // The heading wording depends on the tester stored in the result: the 5350, 5360
                // and 56 get "tensão suportável", all others "rigidez dielétrica".
                if ((resultado.testador == Constantes.TESTADOR_5350) || (resultado.testador == Constantes.TESTADOR_5360) || (resultado.testador == Constantes.TESTADOR_56))
                    novaLinha("Ensaio de tensão supotável");
                else novaLinha("Ensaio de rigidez dielétrica");
            }

            for (int i = 0; i < resultado.resultadoHP.quantMedidas; i++)
            {
                string texto = "  Medida" + numeroMedida.ToString() + ": " + resultado.resultadoHP.medidas[i].v.ToString() + "V ";
                // A current of Constantes.SUPER or more is printed as "SUP" instead of a number.
                if (resultado.resultadoHP.medidas[i].i < Constantes.SUPER) texto = texto + resultado.resultadoHP.medidas[i].i.ToString() + "mA "; else texto = texto + "SUP mA ";
                // Any result other than APROVADO or REPROVADO_IMAX is reported as below IMIN.
                if (resultado.resultadoHP.medidas[i].resultado == Definicoes.RESULTADO.APROVADO) texto = texto + "APROVADO";
                else if (resultado.resultadoHP.medidas[i].resultado == Definicoes.RESULTADO.REPROVADO_IMAX) texto = texto + "REPROVADO acima IMAX";
                else texto = texto + "REPROVADO abaixo IMIN";
                novaLinha(texto);
                numeroMedida++;
            }
        }

        /**
         * Imprime os resultados do Ground Bond
         */
        private void escreveResultadoGB()
        {
            // Cabeçalho
            if (resultado.resultadoGB.quantMedidas > 0)
            {
                if ((resultado.testador == Constantes.TESTADOR_5350) || (resultado.testador == Constantes.TESTADOR_5360) || (resultado.testador == Constantes.TESTADOR_56))
                    novaLinha("Ensaio de continuidade de aterramento");
                else novaLinha("Ensaio de resistência de aterramento");
            }
            for (int i = 0; i < resultado.resultadoGB.quantMedidas; i++)
            {
                string linha;
                // The GB current unit follows the form's current tester model: mA for PE701M and
                // PE702, amps for all others. The heading above uses resultado.testador instead.
                if ((pai.testadorModelo == Constantes.TESTADOR_PE701M) || (pai.testadorModelo == Constantes.TESTADOR_PE702))
                    linha = "  Medida" + numeroMedida.ToString() + ": " + resultado.resultadoGB.medidas[i].i.ToString() + "mA ";
                else linha = "  Medida" + numeroMedida.ToString() + ": " + resultado.resultadoGB.medidas[i].i.ToString() + "A ";
                // Same SUP cut-off as in the HP section: at or above Constantes.SUPER the
                // resistance is written as "SUP mR".
                if (resultado.resultadoGB.medidas[i].r < Constantes.SUPER) linha = linha + resultado.resultadoGB.medidas[i].r.ToString() + "mR "; else linha = linha + "SUP mR ";
                if (resultado.resultadoGB.medidas[i].resultado == Definicoes.RESULTADO.APROVADO) linha = linha + "APROVADO";
                else if (resultado.resultadoGB.medidas[i].resultado == Definicoes.RESULTADO.REPROVADO_RMAX) linha = linha + "REPROVADO acima RMAX";
                else linha = linha + "REPROVADO abaixo RMIN";
                novaLinha(linha);
                numeroMedida++;
            }
        }


        /**
         * Imprime os resultados do IR
         */
        private void escreveResultadoIR()
        {
            // Cabeçalho
            if (resultado.resultadoIR.quantMedidas > 0) novaLinha("Ensaio de resistência de isolação");

            string texto;
            for (uint i = 0; i < resultado.resultadoIR.quantMedidas; i++)
            {
                // Resistance text comes from Utils.RIR2string, which returns its own units.
                texto = "  Medida" + numeroMedida.ToString() + ": " + Utils.RIR2string(resultado.resultadoIR.medidas[i].r) + " ";
                // The test voltage is added only for testers other than PE701M and PE702.
                if ((pai.testadorModelo != Constantes.TESTADOR_PE701M) && (pai.testadorModelo != Constantes.TESTADOR_PE702))
                    texto = texto + resultado.resultadoIR.medidas[i].v.ToString() + "V ";
                if (resultado.resultadoIR.medidas[i].resultado == Definicoes.RESULTADO.APROVADO) texto = texto + "APROVADO";
                else if (resultado.resultadoIR.medidas[i].resultado == Definicoes.RESULTADO.REPROVADO_RMAX) texto = texto + "REPROVADO acima RMAX";
                else texto = texto + "REPROVADO abaixo RMIN";
                novaLinha(texto);
                numeroMedida++;
            }

        }

        /**
         * Imprime os resultados do Leakage Current
         */
        private void escreveResultadoLC()
        {
            // Cabeçalho
            if (resultado.resultadoLC.quantMedidas > 0) novaLinha("Ensaio de corrente de fuga");
            if ((resultado.testador != Constantes.TESTADOR_PE701M) && (resultado.testador != Constantes.TESTADOR_PE702))
            {
                // When both the phase-2 and phase-3 supply voltages differ from Constantes.SUPER,
                // three voltages are printed; otherwise only the first, with a space before "V".
                if ((resultado.resultadoLC.vAlimF2 != Constantes.SUPER) && (resultado.resultadoLC.vAlimF3 != Constantes.SUPER))
                    novaLinha("Alimentação: " + resultado.resultadoLC.vAlim.ToString() + "V " +
                    resultado.resultadoLC.vAlimF2.ToString() + "V " + resultado.resultadoLC.vAlimF3.ToString() + "V");
                else
                    novaLinha("Alimentação: " + resultado.resultadoLC.vAlim.ToString() + " V");
            }
            string linha;
            // PE701M and PE702 get one line per measurement. Other testers get two lines, AC then
            // DC, each with its own limit and verdict; both lines share one measurement number,
            // and it is incremented once.
            for (uint i = 0; i < resultado.resultadoLC.quantMedidas; i++)
            {
                if ((resultado.testador == Constantes.TESTADOR_PE701M) || (resultado.testador == Constantes.TESTADOR_PE702))
                {
                    linha = "  Medida" + numeroMedida.ToString() + ": ";
                    // Up to CORRENTE_MAX.LC_GERAL (5000) prints the number; above it prints "SUP".
                    if (resultado.resultadoLC.medidas[i].ifuga <= Definicoes.CORRENTE_MAX.LC_GERAL) linha = linha + Convert.ToString(resultado.resultadoLC.medidas[i].ifuga);
                    else linha = linha + "SUP";
                    linha = linha + " uA";
                    if (resultado.resultadoLC.medidas[i].resultado == Definicoes.RESULTADO.APROVADO) linha = linha + " APROVADO";
                    else if (resultado.resultadoLC.medidas[i].resultado == Definicoes.RESULTADO.REPROVADO_IMAX) linha = linha + " REPROVADO acima IMAX";
                    else linha = linha + " REPROVADO abaixo IMIN";
                    novaLinha(linha);
                    numeroMedida++;
                }
                else
                {
                    linha = "  Medida" + numeroMedida.ToString() + ": ";
                    // The AC and DC readings each have their own SUP limit, LC_CA and LC_CC;
                    // values up to and including the limit print as numbers.
                    if (resultado.resultadoLC.medidas[i].ifugaCA <= Definicoes.CORRENTE_MAX.LC_CA) linha = linha + Convert.ToString(resultado.resultadoLC.medidas[i].ifugaCA);
                    else linha = linha + "SUP";
                    linha = linha + " uA CA";
                    if (resultado.resultadoLC.medidas[i].resultadoCA == Definicoes.RESULTADO.APROVADO) linha = linha + " APROVADO";
                    else if (resultado.resultadoLC.medidas[i].resultadoCA == Definicoes.RESULTADO.REPROVADO_IMAX) linha = linha + " REPROVADO acima IMAX";
                    else linha = linha + " REPROVADO abaixo IMIN";
                    novaLinha(linha);

                    linha = "  Medida" + numeroMedida.ToString() + ": ";
                    if (resultado.resultadoLC.medidas[i].ifugaCC <= Definicoes.CORRENTE_MAX.LC_CC) linha = linha + Convert.ToString(resultado.resultadoLC.medidas[i].ifugaCC);
                    else linha = linha + "SUP";
                    linha = linha + " uA CC";
                    if (resultado.resultadoLC.medidas[i].resultadoCC == Definicoes.RESULTADO.APROVADO) linha = linha + " APROVADO";
                    else if (resultado.resultadoLC.medidas[i].resultadoCC == Definicoes.RESULTADO.REPROVADO_IMAX) linha = linha + " REPROVADO acima IMAX";
                    else linha = linha + " REPROVADO abaixo IMIN";
                    novaLinha(linha);
                    numeroMedida++;
                }
            }
        }
        /**
         * Imprime os resultados do Teste Funcional
         */
        private void escreveResultadoTF()
        {
            // Cabeçalho
            if (resultado.resultadoTF.quantMedidas > 0) novaLinha("Ensaio funcional");

            string linha;
            for (uint i = 0; i < resultado.resultadoTF.quantMedidas; i++)
            {
                linha = "  Medida" + numeroMedida.ToString() + ": ";
                if ((resultado.testador == Constantes.TESTADOR_PE701M) || (resultado.testador == Constantes.TESTADOR_PE702))
                {
                    linha = linha + resultado.resultadoTF.medidas[i].v.ToString("F1") + "V ";
                    // With formaControle CORRENTE, i_p is a current in amps with three decimals; any
                    // other value prints it as VA.
                    if (resultado.resultadoTF.formaControle == TFFormaControle.CORRENTE)
                        linha = linha + resultado.resultadoTF.medidas[i].i_p.ToString("F3") + "A ";
                    else
                        linha = linha + resultado.resultadoTF.medidas[i].i_p.ToString() + "VA ";
                }
                else
                {
                    linha = linha + resultado.resultadoTF.medidas[i].v.ToString("F1") + "V ";
                    linha = linha + resultado.resultadoTF.medidas[i].i.ToString("F3") + "A ";
                    linha = linha + resultado.resultadoTF.medidas[i].pap.ToString() + "VA ";
                    linha = linha + resultado.resultadoTF.medidas[i].pat.ToString() + "W ";
                    linha = linha + "FP=" + resultado.resultadoTF.medidas[i].fp.ToString("F2") + " ";
                }
                // The verdict text is looked up in TFResultado.texto using the measurement's
                // result value as the key, instead of the if-chains used in the other sections.
                linha += TFResultado.texto[resultado.resultadoTF.medidas[i].resultado];
                novaLinha(linha);
                numeroMedida++;
            }
        }

        /**
         * Escreve uma linha na tela
         * 
         * Chamada apenas pela novaLinha(), quando gravaArquivo == false 
         */
        private void escreveTela(string texto) {
            // Each call appends one line, so the newline is added here rather than by the callers.
            texto += "\n";
            pai.richTextBoxResultados.AppendText(texto);
            // Selects the line just appended, so SelectionStart points at its first character for
            // the position check below.
            pai.richTextBoxResultados.Select(pai.richTextBoxResultados.TextLength - texto.Length, texto.Length);
            pai.richTextBoxResultados.SuspendLayout();
            // Scrolls only when the new line's top is below the control's visible height, so the
            // view does not jump while the text still fits.
            if (pai.richTextBoxResultados.GetPositionFromCharIndex(pai.richTextBoxResultados.SelectionStart).Y > pai.richTextBoxResultados.Height)
            {
                pai.richTextBoxResultados.ScrollToCaret();
            }
            pai.richTextBoxResultados.ResumeLayout(true);
        }
    }
}
