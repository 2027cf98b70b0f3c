/*
 * Runs one complete test sequence against the connected tester. Inicia builds or reloads a
 * Resultado, then calls executaEnsaioOrdem for positions 1 to 4, and each position runs the HP,
 * GB, LC, IR or TF stage whose configured order matches. Each stage walks its measurements the
 * same way: print the setup line, wait for the operator through pai.continuaEnsaio, send the
 * setup, poll the device until a final state, grade the reading against the limits, then either
 * advance or repeat. After each accepted measurement the Resultado and the resume position are
 * written to a .parcial XML file, which the second constructor and carregaEnsaioParcial use to
 * restart at the first unfinished measurement. The operator steers a running test through flags on
 * pai (cancelaEnsaio, continuaEnsaio, interrompeEnsaio, medidaRefaz), and report text reaches the
 * RichTextBox through BeginInvoke so the control's own thread draws it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace CONTROLADOR
{
    /// <summary>
    /// Reads ensaio and textoSaida from pai once, in the constructor. A configuration object
    /// assigned to pai.ensaio after construction is therefore not seen by the stage methods, which
    /// use the field.
    /// </summary>
    class ExecutaEnsaio
    {
        /// <summary>
        /// Owning form. It supplies the communication object, the indicator panels, the buttons and
        /// counters, and the control flags the stages poll.
        /// </summary>
        private Form1 pai;
        /// <summary>
        /// Test configuration: stage order, per-measurement limits and output options. The resume
        /// logic writes inicio = false into it, so the in-memory configuration changes during a
        /// resumed run.
        /// </summary>
        private ConfigEnsaio ensaio;
        /// <summary>
        /// Readings and verdicts of this run. It is created in Inicia or loaded from the .parcial
        /// file, and serialized again after each accepted measurement.
        /// </summary>
        private Resultado resultado;
        private RichTextBox textoSaida;

        /// <summary>
        /// True from the resume constructor until the first stage that runs reads the saved
        /// position and clears it.
        /// </summary>
        private bool parcialRetomando;
        /// <summary>
        /// Count of accepted measurements of the current stage, which is also the index the stage
        /// resumes from.
        /// </summary>
        private int parcialMedidasFinalizadas;
        /// <summary>
        /// Order position (1 to 4) of the stage in progress. On resume, positions below it are
        /// skipped.
        /// </summary>
        private int parcialOrdemExecutando;
        /// <summary>
        /// Path of the .parcial file. It is set by the resume constructor and again by each
        /// gravaEnsaioParcial call, and it is deleted when a run completes without a cancel.
        /// </summary>
        private string parcialArquivo;
        /// <summary>
        /// Repeat condition shared by all five stage loops in executaEnsaioOrdem.
        /// </summary>
        public bool reiniciaMedida;

        /// <summary>
        /// Serilog logger. It records the start and end of each measurement and each communication
        /// error code.
        /// </summary>
        private Serilog.ILogger log; 

        /// <summary>
        /// Fresh run: the counters start at zero and there is no resume, so Inicia builds a new
        /// Resultado from the id and operator typed on pai.
        /// </summary>
        public ExecutaEnsaio(Form1 _pai)
        {
            pai = _pai;
            ensaio = pai.ensaio;
            textoSaida = pai.textoSaida;
            parcialMedidasFinalizadas = 0; parcialOrdemExecutando = 0;
            parcialRetomando = false;

            log = Serilog.Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// Resume run: only the file path is kept here. The Resultado and the saved stage and
        /// measurement position are read from that file when Inicia calls carregaEnsaioParcial.
        /// </summary>
        public ExecutaEnsaio(Form1 _pai, string arquivoEnsaioParcial)
        {
            pai = _pai;
            ensaio = pai.ensaio;
            textoSaida = pai.textoSaida;
            parcialRetomando = true;
            parcialArquivo = arquivoEnsaioParcial;

            log = Serilog.Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// Returns true when the LGI2000 answers a start-of-communication packet with anything
        /// other than SEM_RESPOSTA. The model goes in byte 0 and the command in byte 1 of the
        /// shared send buffer before the request.
        /// </summary>
        private bool verificaLGI2000Conectado()
        {
            pai.comunicacao.pacoteEnviar[0] = Definicoes.TESTADOR_MODELOS.LGI2000;
            pai.comunicacao.pacoteEnviar[1] = Definicoes.COMANDOS_SISTEMA.INICIAR_COMUNICACAO;
            if (pai.comunicacao.solicitaRespostaEquipamento(1) != TipoResposta.SEM_RESPOSTA)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Entry point of a run. If cancelaEnsaio is already set when it starts, it only restores
        /// the idle controls and clears the flag. Otherwise it prepares the result, checks the
        /// LGI2000 link, prints the header, runs positions 1 to 4 and resets relays and scanner. It
        /// then either reports a cancel, or grades, counts, saves and logs the run.
        /// </summary>
        public void Inicia()
        {
            // The cancel flag was set before the run began. The start is dropped and the controls
            // return to idle: start and selector enabled, stop disabled.
            if (pai.cancelaEnsaio == true)
            {
                Utils.SynchronizedInvoke(pai.btnInicia, () =>
                {
                    pai.btnInicia.Enabled = true;
                });
                Utils.SynchronizedInvoke(pai.comboBoxEnsaios, () =>
                {
                    pai.comboBoxEnsaios.Enabled = true;
                });
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                pai.cancelaEnsaio = false;
            }
            else
            {
                // Marks a run in progress for the rest of the form. Each of the three exits below
                // clears it again.
                pai.ensaioExecutando = true;
                bool lgi2000Conectado;
                string s;
                // One delegate is reused for every report line. BeginInvoke queues the calls on
                // the RichTextBox's thread in the order they are made.
                EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);

                // New run: a fresh Resultado takes the id and operator typed on the form. Resume:
                // the Resultado, with the readings already taken, and the saved position come from
                // the .parcial file.
                if (parcialRetomando == false)
                {
                    resultado = new Resultado(pai, ensaio);
                    resultado.id = pai.idPreenchido;
                    resultado.operador = pai.operadorPreenchido;
                }
                else
                {
                    carregaEnsaioParcial();
                }


                log.Information("Ensaio iniciado");
                // Audit record of the start, with the id and the configuration file. ENSAIO-FIM or
                // CANCELAMENTO closes it further down.
                Validacao.InsereBD("ENSAIO-INICIO", "Ensaio iniciado. Indentificação: <" + resultado.id + ">. Configuração: " + ensaio.arquivo);

                //verifica se LGI2000 está conectado
                if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                {
                    // Up to three connection attempts. Trace: the first attempt fails, tentativas
                    // = 1; the second fails, 2; the third fails, 3, and the break leaves with
                    // lgi2000Conectado false. A success on any attempt ends the loop through the
                    // while condition.
                    int tentativas = 0;
                    do
                    {
                        lgi2000Conectado = verificaLGI2000Conectado();
                        tentativas++;
                        if (tentativas == 3)
                        {
                            break;
                        }
                    } while (lgi2000Conectado == false);
                    // No answer after three tries. The run ends before any report line or stage,
                    // the controls go back to idle and both run flags are cleared.
                    if (lgi2000Conectado == false)
                    {
                        MessageBox.Show("O LGI2000 não foi conectado ao computador.", "Ensaio cancelado", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Utils.SynchronizedInvoke(pai.btnStop, () =>
                        {
                            pai.btnInicia.Enabled = true;
                        });
                        Utils.SynchronizedInvoke(pai.comboBoxEnsaios, () =>
                        {
                            pai.comboBoxEnsaios.Enabled = true;
                        });
                        Utils.SynchronizedInvoke(pai.btnStop, () =>
                        {
                            pai.btnStop.Enabled = false;
                        });
                        pai.cancelaEnsaio = false;
                        pai.ensaioExecutando = false;
                        return;
                    }
                }


                //imprime linhas iniciais no relatorio
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Relatório de ensaio", Color.Black });
                // Report header: title, configuration file, start time, id and operator, each
                // queued as a black line.
                s = "Arquivo de configuração: " + ensaio.arquivo;
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                // resultado.data is the start time held in the Resultado. The same value is the
                // base of the duration computed at the end.
                s = "Data e hora: " + resultado.data.ToString("dd/MM/yyyy HH:mm:ss");
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                s = "Identificação: " + resultado.id;
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                s = "Operador: " + resultado.operador;
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                reiniciaMedida = false;
                //executa medidas
                executaEnsaioOrdem(1);
                executaEnsaioOrdem(2);
                executaEnsaioOrdem(3);
                executaEnsaioOrdem(4);

                //reinicializa o de escolha de relé de saída do LGI2000, visto que pode ter usado o GB2000-3P
                if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000 || ensaio.testador == Testador.HGI7000 || ensaio.testador == Testador.LCT7300)
                {
                    // 100 ms pause between the last stage and the relay reset command. A failed
                    // reset is reported in red but does not change the verdict.
                    Thread.Sleep(100);
                    if (!pai.comunicacao.enviaResetReles(ensaio))
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
                }

                // The scanner reset is sent only when the tester firmware number is above 136 and
                // the configuration uses the scanner. As with the relays, a failure is only
                // reported.
                if (pai.testadorFirmware > 136 && ensaio.scanner)
                {
                    Thread.Sleep(100);
                    if (!pai.comunicacao.enviaResetScanner(ensaio))
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização das chaves do scanner.", Color.Red });
                }

                // A cancel during any stage lands here. Nothing is graded, counted or saved, and
                // the .parcial file is not deleted.
                if (pai.cancelaEnsaio == true)
                {
                    pai.cancelaEnsaio = false;
                    Utils.SynchronizedInvoke(pai.btnInicia, () =>
                    {
                        pai.btnInicia.Enabled = true;
                    });
                    Utils.SynchronizedInvoke(pai.comboBoxEnsaios, () =>
                    {
                        pai.comboBoxEnsaios.Enabled = true;
                    });
                    Utils.SynchronizedInvoke(pai.btnStop, () =>
                    {
                        pai.btnStop.Enabled = false;
                    });
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "ENSAIO CANCELADO", Color.Black });

                    pai.ensaioExecutando = false;
                    // Remote start mode reports the cancel to the caller through the clipboard, as
                    // it does for each measurement and for the final verdict.
                    if (pai.inicioRemotoAtivo)
                    {
                        pai.clipboardEnvia("#CONTROLADOR CANCELADO");
                    }
                    log.Information("Ensaio cancelado");
                    Validacao.InsereBD("CANCELAMENTO", "Ensaio cancelado");
                }
                else
                {
                    //resultado final
                    resultado.resultadoFinal = true;
                    // The run passes only if every stage with a nonzero order passed; stages with
                    // order 0 are not configured and do not count. Example: ordemHP 1, ordemGB 2
                    // and the others 0, with HP passed and GB failed, gives resultadoFinal false.
                    if (ensaio.ordemHP != 0)
                        if (resultado.resultadoHP.resultado == false)
                            resultado.resultadoFinal = false;
                    if (ensaio.ordemGB != 0)
                        if (resultado.resultadoGB.resultado == false)
                            resultado.resultadoFinal = false;
                    if (ensaio.ordemIR != 0)
                        if (resultado.resultadoIR.resultado == false)
                            resultado.resultadoFinal = false;
                    if (ensaio.ordemLC != 0)
                        if (resultado.resultadoLC.resultado == false)
                            resultado.resultadoFinal = false;
                    if (ensaio.ordemTF != 0)
                        if (resultado.resultadoTF.resultado == false)
                            resultado.resultadoFinal = false;

                    //imprime dados no final
                    resultado.dataFim = DateTime.Now;
                    // Duration in whole seconds, truncated by the cast: 125.8 s elapsed gives 125.
                    int duracao_segundos = (Int32)resultado.dataFim.Subtract(resultado.data).TotalSeconds;
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Final: " + resultado.dataFim.ToString("dd/MM/yyyy HH:mm:ss"), Color.Black });
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Tempo de ensaio: " + duracao_segundos.ToString() + " s", Color.Black });
                    // Session statistics on pai. The duration list feeds the average shown below,
                    // and each run adds exactly one pass or one fail.
                    pai.ensaiosDuracao.Add(duracao_segundos);
                    if (resultado.resultadoFinal)
                    {
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Resultado final - APROVADO", Color.Green });
                        pai.ensaiosAprovados++;
                    }
                    else
                    {
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Resultado final - REPROVADO", Color.Red });
                        pai.ensaiosReprovados++;
                    }
                    // Remote mode receives the final verdict through the clipboard.
                    if (pai.inicioRemotoAtivo)
                    {
                        if (resultado.resultadoFinal)
                            pai.clipboardEnvia("#CONTROLADOR FINAL APROVADO");
                        else
                            pai.clipboardEnvia("#CONTROLADOR FINAL REPROVADO");
                    }

                    // Indicators show the final verdict before the counters are refreshed and
                    // before the optional end form opens.
                    pai.indicadoresFinalizaEnsaio(resultado.resultadoFinal);


                    // The counter text boxes are refreshed on the UI thread. The duration list has
                    // just received this run's value, so Average never sees an empty list.
                    pai.ensaiosRealizados++;
                    Utils.SynchronizedInvoke(pai.textBoxEnsaiosRealizados, () =>
                    {
                        pai.textBoxEnsaiosRealizados.Text = pai.ensaiosRealizados.ToString();
                    });
                    Utils.SynchronizedInvoke(pai.textBoxEnsaiosRealizados, () =>
                    {
                        pai.textBoxAprovados.Text = pai.ensaiosAprovados.ToString();
                    });
                    Utils.SynchronizedInvoke(pai.textBoxEnsaiosRealizados, () =>
                    {
                        pai.textBoxReprovados.Text = pai.ensaiosReprovados.ToString();
                    });
                    Utils.SynchronizedInvoke(pai.textBoxDuracaoMedia, () =>
                    {
                        pai.textBoxDuracaoMedia.Text = pai.ensaiosDuracao.Average().ToString("N0");
                    });

                    // If any end-of-test data field is enabled, the operator fills a modal form
                    // that receives resultado before it is saved.
                    if (pai.config.dadosDigitadosFinal.habilitadoAlgum())
                    {
                        var formFinal = new FormFinal(pai, resultado);
                        formFinal.ShowDialog();
                    }

                    // Results are written first; gravaResultadoEnsaio may loop through directory
                    // changes. Only on this completed path is the .parcial file then deleted; a
                    // cancelled run keeps it.
                    gravaResultadoEnsaio();
                    File.Delete(parcialArquivo);

                    // Stores the id and operator on pai after the result has been written.
                    pai.grava_id(resultado.id, resultado.operador);
                    Utils.SynchronizedInvoke(pai.btnInicia, () =>
                    {
                        pai.btnInicia.Enabled = true;
                    });
                    Utils.SynchronizedInvoke(pai.comboBoxEnsaios, () =>
                    {
                        pai.comboBoxEnsaios.Enabled = true;
                    });
                    // The stop button is not touched here, because each measurement disabled it
                    // when its polling ended.
                    pai.ensaioExecutando = false;
                    log.Information("Ensaio finalizado");
                    if (resultado.resultadoFinal)
                        Validacao.InsereBD("ENSAIO-FIM", "Ensaio finalizado. Resultado APROVADO");
                    else
                        Validacao.InsereBD("ENSAIO-FIM", "Ensaio finalizado. Resultado REPROVADO");

                    //opção para inicio de medida automatica no CONTROLADOR
                    if (pai.ensaio.opcaoAbrirIDAuto)
                        Utils.SynchronizedInvoke(pai.btnInicia, () =>
                        {
                            pai.btnInicia.PerformClick();
                        });
                }
            }
        }

        /// <summary>
        /// Runs the stage at one order position. On a fresh run it first records the position,
        /// resets the measurement count to 0 and saves the .parcial file, so a stop before the
        /// first measurement resumes at this stage from measurement 0. On resume, positions below
        /// the saved one return at once. The saved position runs its stage, which reads
        /// parcialMedidasFinalizadas and clears parcialRetomando, so later positions take the fresh
        /// path.
        /// </summary>
        public void executaEnsaioOrdem(int ordem)
        {
            // A cancel from an earlier stage makes every later position a no-op.
            if (pai.cancelaEnsaio == true)
                return;

            if (parcialRetomando == true)
            {
                if (ordem < parcialOrdemExecutando)
                    return;
            }
            else
            {
                parcialOrdemExecutando = ordem;
                parcialMedidasFinalizadas = 0;
                gravaEnsaioParcial();
            }
            // At most one stage runs per position. If two stages share an order number, only the
            // first match in the sequence HP, GB, LC, IR, TF runs.
            if (ensaio.ordemHP == ordem)
            {
                // The stage is repeated from the start while reiniciaMedida is true; Inicia clears
                // it and nothing sets it again.
                do
                {
                    ExecutaEnsaioHP();
                }
                while (reiniciaMedida);
            }
            else if (ensaio.ordemGB == ordem)
            {
                do
                {
                    ExecutaEnsaioGB();
                }
                while (reiniciaMedida);
            }
            else if (ensaio.ordemLC == ordem)
            {
                do
                {
                    ExecutaEnsaioLC();
                }
                while (reiniciaMedida);
            }
            else if (ensaio.ordemIR == ordem)
            {
                do
                {
                    ExecutaEnsaioIR();
                }
                while (reiniciaMedida);
            }
            else if (ensaio.ordemTF == ordem)
            {
                do
                {
                    ExecutaEnsaioTF();
                }
                while (reiniciaMedida);
            }
        }

        /// <summary>
        /// Error texts indexed by pai.comunicacao.codErroRecebido; codes 0 to 11 have an entry. The
        /// stages set code 3 themselves when the operator stops a measurement, which selects
        /// "Medida interrompida".
        /// </summary>
        string[] msgsErro = { "Erro durante a medida - Cabos desconectados", //0
                              "Erro durante a medida - Falha interna", //1
                              "Erro durante a medida - Falha no ajuste de corrente",//2
                              "Medida interrompida",//3
                              "Erro durante a medida - Sobrecorrente",//4
                              "Erro durante a medida - Alimentação fora do intervalo",//5
                              "Erro durante a medida - Tensão fora do intervalo",//6
                              "Erro durante a medida - Falha no ajuste de tensão",//7
                              "Erro durante a medida - Tensão acima do limite (Vlim)",//8
                              "Erro durante a medida - Corrente acima do limite (Ilim)",//9
                              " ",          //10
                              "Os ensaios não estão habilitados no equipamento"      //11
                              };
        /// <summary>
        /// Runs the HP measurements from the first unfinished one. For each measurement it prints
        /// the setup and waits for the operator unless inicio is set, then sends the setup and
        /// polls solicitaRespostaHP every 400 ms until the state leaves CONTINUA and ATUALIZADA. It
        /// grades the current against iMin and iMax, then advances or repeats. It returns true on
        /// every path, including a cancel, so the caller learns of a cancel only through
        /// pai.cancelaEnsaio.
        /// </summary>
        public bool ExecutaEnsaioHP()
        {
            // Index of the measurement in progress. It moves forward only after a measurement is
            // accepted.
            int i = 0;
            string s;
            // True when the current measurement has to be done again. It skips polling when the
            // send failed, blocks the advance at the end and forces the instruction form on the
            // next pass.
            bool medidaRoda = false;
            // Passed by reference to every poll. It is declared once for the whole stage and is
            // not reset between measurements.
            ushort etapa = 0;

            string rigidezSuportabilidade;

            // HG371, HG371+TF371 and HGF148 use a different stage name in the report; the same tester set
            // renames the GB stage.
            if (ensaio.testador == Testador.HG371 || ensaio.testador == Testador.HG371TF371 || ensaio.testador == Testador.HGF148)
                rigidezSuportabilidade = "tensão suportável";
            else
                rigidezSuportabilidade = "rigidez dielétrica";

            //se ensaio parcial, escolhe ultima medida executada
            if (parcialRetomando == true)
            {
                // i resumes at the count of accepted measurements: 2 accepted out of 4 resumes at
                // index 2, the third measurement. inicio is set to false for that measurement so
                // the instruction form opens and the operator starts it again.
                i = parcialMedidasFinalizadas;
                parcialRetomando = false;
                if (i < ensaio.configHP.num_medidas)   // interrompido depois da última medida da etapa
                    ensaio.configHP.medidas[i].inicio = false;
            }
            else
            {
                // Fresh stage: the count saved with the next .parcial write starts from zero.
                parcialMedidasFinalizadas = 0;
            }

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);
            // Stage header, using the name chosen above for this tester.
            s = "Ensaio de " + rigidezSuportabilidade + " - Iniciando";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            while (i < ensaio.configHP.num_medidas)
            {
                // Remote mode announces each measurement as "HP n", with n counting from 1.
                if (pai.inicioRemotoAtivo)
                    pai.clipboardEnvia("#CONTROLADOR HP " + (i + 1).ToString());

                log.Information("Medida HP" + Convert.ToString(i + 1) + " iniciada");

                s = "\tMedida";
                s += Convert.ToString(i + 1);
                if (!String.IsNullOrEmpty(ensaio.configHP.medidas[i].observacao))
                    s = s + " - " + ensaio.configHP.medidas[i].observacao;
                s += ":";
                // HGI7000 and HP7100 show three voltage and time pairs (vI with tempoS, v with
                // tempo, vF with tempoD), the current limits and the frequency. Other testers show
                // a voltage range, the time and a current range.
                if (ensaio.testador == Testador.HGI7000 || ensaio.testador == Testador.HP7100)
                {
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].vI) + "V ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].tempoS) + "s / ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].v) + "V ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].tempo) + "s / ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].vF) + "V ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].tempoD) + "s / ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].iMin) + "mA a ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].iMax) + "mA /";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].freq) + "Hz";
                }
                else
                {
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].vMin) + "V a ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].vMax) + "V /";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].tempo) + "s /";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].iMin) + "mA a ";
                    s = s + Convert.ToString(ensaio.configHP.medidas[i].iMax) + "mA";
                }
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                // The instruction form opens when the measurement is not set to start on its own
                // (inicio false) or when it is being redone. Otherwise the measurement starts
                // without waiting for the operator.
                if ((ensaio.configHP.medidas[i].inicio == false) || (medidaRoda == true))
                {
                    // ****** abre tela de instrução e espera comando de iniciar medida
                    this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Ensaio de " + rigidezSuportabilidade + " - Medida " + Convert.ToString(i + 1), ensaio.configHP.medidas[i].instrucao,ensaio.configHP.medidas[i].imagem});
                    // **** espera pulso da placa softkey ****
                    while (!pai.continuaEnsaio)
                    {
                        // The loop spins without sleeping until the operator's start sets
                        // continuaEnsaio. A cancel while waiting leaves the stage at once, and no
                        // stage verdict is written.
                        if (pai.cancelaEnsaio == true)
                        {
                            return true;
                        }
                    }
                    // The flag is consumed so the next wait starts blocked again.
                    pai.continuaEnsaio = false;
                }
                // Cleared here so that a redo which reached this point counts as a normal attempt
                // from now on.
                medidaRoda = false;
                // Half a second passes between the operator's start and the setup command.
                Thread.Sleep(500);
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tRealizando Medida" + Convert.ToString(i + 1), Color.Black });
                // The panel is reset for the new reading. atualiza feeds it during polling and
                // finalizaMedida closes it.
                pai.painelIndicadorHP.iniciaMedida();
                
                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaHP(ensaio, i))
                {
                    // A failed send does not end the attempt at once. The tester is pinged up to
                    // four times with the start-of-communication command, waiting one second after
                    // each silent ping. If it answers, medidaRoda stays false and polling proceeds
                    // as if the send had worked; only four silent pings mark a redo with code H01.
                    log.Error("Erro - Foi enviada uma medida HP mas não houve repsosta.");

                    int resEquip = TipoResposta.SEM_RESPOSTA;
                    for (int tentativas = 0; tentativas < 4; tentativas++)
                    {
                        pai.comunicacao.pacoteEnviar[0] = ensaio.testador;
                        pai.comunicacao.pacoteEnviar[1] = Definicoes.COMANDOS_SISTEMA.INICIAR_COMUNICACAO;
                        resEquip = pai.comunicacao.solicitaRespostaEquipamento(3);
                        if (resEquip != TipoResposta.SEM_RESPOSTA)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    if (resEquip == TipoResposta.SEM_RESPOSTA)
                    {
                        MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: H01.");
                        log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: H01.");
                        s = "\t\tConexão perdida.  Código: H01.";
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                        medidaRoda = true;
                    }
                }
                // Stop is enabled only around the polling and disabled right after it.
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // A new result object per attempt, so a redo discards the readings of the previous
                // try.
                resultado.resultadoHP.medidas[i] = new ResultadoMedidaHP();
                // The state starts as CONTINUA. If medidaRoda is already true the polling is
                // skipped and the state stays CONTINUA, which matches none of the outcome branches
                // below, so only the redo logic acts.
                int estado = Definicoes.RESULTADO_MEDIDA.CONTINUA;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            // An operator stop sends the interrupt command, then forces state ERRO
                            // with code 3 so the report prints "Medida interrompida" and the
                            // measurement is redone. A failed interrupt command shows H02, but the
                            // outcome is the same.
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: H02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: H02.");
                            }
                            pai.interrompeEnsaio = false;
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        // ATUALIZADA from the previous poll means new partial values are in
                        // resultado, so the panel is refreshed before the next poll.
                        if (estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA)
                        {
                            pai.painelIndicadorHP.atualiza(resultado, i);
                        }
                        // HP waits 400 ms between polls.
                        Thread.Sleep(400);
                        // The last argument is passed on to solicitaRespostaHP; etapa keeps its
                        // value across polls of the same measurement.
                        estado = pai.comunicacao.solicitaRespostaHP(ensaio, resultado, i, ref etapa,20);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                // Grading: above iMax fails with REPROVADO_IMAX, below iMin fails with
                // REPROVADO_IMIN, anything else passes. Example with iMin 0.5 and iMax 5: 6 mA
                // gives IMAX, 0.2 mA gives IMIN and 3 mA passes.
                if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                {
                    //calcula resultado
                    if (resultado.resultadoHP.medidas[i].i > ensaio.configHP.medidas[i].iMax)
                        resultado.resultadoHP.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMAX;
                    else if (resultado.resultadoHP.medidas[i].i < ensaio.configHP.medidas[i].iMin)
                        resultado.resultadoHP.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMIN;
                    else
                        resultado.resultadoHP.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;
                    //apresenta resultado
                    s = "\t\tResultado Medida";
                    s += Convert.ToString(i + 1);
                    s += ":";
                    s += Convert.ToString(resultado.resultadoHP.medidas[i].v);
                    s += "V ";
                    // Currents above CORRENTE_MAX.HP print as "SUP" and make the line red whatever
                    // the verdict code.
                    if (resultado.resultadoHP.medidas[i].i <= Definicoes.CORRENTE_MAX.HP)
                        s += Convert.ToString(resultado.resultadoHP.medidas[i].i);
                    else
                        s += "SUP";
                    s += "mA ";
                    // The verdict text comes from HPResultado.texto, indexed by the result code.
                    s += HPResultado.texto[resultado.resultadoHP.medidas[i].resultado];
                    if ((resultado.resultadoHP.medidas[i].i > Definicoes.CORRENTE_MAX.HP) || resultado.resultadoHP.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    else
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Green });

                    log.Information("Medida HP" + Convert.ToString(i + 1) + " finalizada");
                }
                //condições de finalização do ensaio - erro de comunicação, medida cancelada, falha no teste, etc
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                {
                    // ERRO: the device or the stop key ended the measurement. codErroRecebido
                    // picks the message, and the measurement is marked for a redo.
                    s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    medidaRoda = true;
                    if (pai.inicioRemotoAtivo)
                        pai.clipboardEnvia("#CONTROLADOR ERRO-HP-" + pai.comunicacao.codErroRecebido + " : " + msgsErro[pai.comunicacao.codErroRecebido]);
                }
                // ERRO_CONEXAO: polling lost the device. The operator sees code H03 and the
                // measurement is redone after the instruction form.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                {
                    MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: H03.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: H03.");
                    s = "\t\tConexão perdida. Código: H03.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                    medidaRoda = true;
                }

                // Optional redo prompt for a measurement that finished but failed. It is not shown
                // when a redo is already due. The operator's choice comes back through
                // pai.medidaRefaz, which is read just below.
                if (resultado.resultadoHP.medidas[i].resultado != Definicoes.RESULTADO.APROVADO && medidaRoda == false && ensaio.opcaoRefazerReprovadas == true)
                {
                    FormRefazer formRefazer = new FormRefazer(this.pai);
                    formRefazer.ShowDialog();
                }

                // The panel closes the attempt whatever its outcome.
                pai.painelIndicadorHP.finalizaMedida(resultado, i);

                //caso medida tenha sido aprovada, avança para proxima medida e salva os dados anteriores
                if (medidaRoda == false && pai.medidaRefaz == false)
                {
                    // Accepted: move to the next index and save, so parcialMedidasFinalizadas
                    // equals the number of accepted measurements. Example: accepting index 1
                    // stores 2, and a resume restarts at index 2.
                    i++;
                    parcialMedidasFinalizadas = i;
                    gravaEnsaioParcial();
                }
                else
                {
                    // Not accepted: the same index runs again. medidaRefaz is cleared so it does
                    // not carry into the next attempt.
                    pai.medidaRefaz = false;
                }
            }

            //caso resultado seja aprovado indica resultado final aprovado de toda a etapa
            resultado.resultadoHP.resultado = true;
            // The stage passes only if every measurement holds APROVADO.
            for (i = 0; i < ensaio.configHP.num_medidas; i++)
                if (resultado.resultadoHP.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                    resultado.resultadoHP.resultado = false;

            return true;
        }

        /// <summary>
        /// Runs the GB measurements with the same flow as HP, grading the resistance r against
        /// r_min and r_max. A failed send is not retried, polls run every 400 ms through
        /// solicitaRespostaGB, and LGI2000 relays are reset before each instruction form. A
        /// measurement that did not start (NAO_INICIOU) offers redo, fail-and-continue or cancel.
        /// Returns true on every path.
        /// </summary>
        public bool ExecutaEnsaioGB()
        {
            int i = 0;
            string s;
            bool medidaRoda = false;
            // Set when the operator accepted a measurement that did not start as failed. For that
            // attempt it suppresses the second, generic redo prompt.
            bool fonteDesligada = false;

            string continuidadeAterramento;


            // The same tester set as in HP selects the alternative stage name.
            if (ensaio.testador == Testador.HG371 || ensaio.testador == Testador.HG371TF371 || ensaio.testador == Testador.HGF148)
                continuidadeAterramento = "continuidade de aterramento";
            else
                continuidadeAterramento = "resistência de aterramento";

            //se ensaio parcial, escolhe ultima medida executada
            if (parcialRetomando == true)
            {
                // Resume position, as in HP; the resumed measurement waits for the operator.
                i = parcialMedidasFinalizadas;
                parcialRetomando = false;
                if (i < ensaio.configGB.num_medidas)
                    ensaio.configGB.medidas[i].inicio = false;
            }
            else
            {
                parcialMedidasFinalizadas = 0;
            }


            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);
            s = "Ensaio de " + continuidadeAterramento + " - Iniciando";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            while (i < ensaio.configGB.num_medidas)
            {
                if (pai.inicioRemotoAtivo)
                    pai.clipboardEnvia("#CONTROLADOR GB " + (i + 1).ToString());

                log.Information("Medida GB" + Convert.ToString(i + 1) + " iniciada");

                s = "\tMedida";
                s += Convert.ToString(i + 1);
                if (!String.IsNullOrEmpty(ensaio.configGB.medidas[i].observacao))
                    s = s + " - " + ensaio.configGB.medidas[i].observacao;
                s += ":";
                // HGI7000 and GBT7200 show current, time, resistance limits and frequency. HG371,
                // HG371TF371 and HGF148 show the same without frequency. Other testers show only
                // time and resistance limits.
                if (ensaio.testador == Testador.HGI7000 || ensaio.testador == Testador.GBT7200)
                {
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].i) + "A ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].tempo) + "s ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_min) + "mR a ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_max) + "mR ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].freq) + "Hz ";
                }
                else if(ensaio.testador == Testador.HG371 || ensaio.testador == Testador.HG371TF371 || ensaio.testador == Testador.HGF148)
                {
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].i) + "A ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].tempo) + "s ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_min) + "mR a ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_max) + "mR ";
                }
                else
                {
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].tempo) + "s ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_min) + "mR a ";
                    s = s + Convert.ToString(ensaio.configGB.medidas[i].r_max) + "mR ";
                }
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                if ((ensaio.configGB.medidas[i].inicio == false) || (medidaRoda == true))
                {
                    //reinicializa o de escolha de relé de saída do LGI2000, visto que pode ter usado o GB2000-3P
                    if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                        if (!pai.comunicacao.enviaResetReles(ensaio))
                            textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
                    // ****** abre tela de instrução e espera comando de iniciar medida
                    this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Ensaio de " + continuidadeAterramento + " - Medida " + Convert.ToString(i + 1), ensaio.configGB.medidas[i].instrucao, ensaio.configGB.medidas[i].imagem});
                    // **** espera pulso da placa softkey ****
                    while (pai.continuaEnsaio == false)
                    {
                        // The same spin-wait as in HP; a cancel leaves the stage without a
                        // verdict.
                        if (pai.cancelaEnsaio == true)
                        {
                            return true;
                        }
                    }
                    pai.continuaEnsaio = false;
                }

                // Both redo markers are cleared for the new attempt.
                medidaRoda = false;
                fonteDesligada = false;
                Thread.Sleep(500);
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tRealizando Medida" + Convert.ToString(i + 1), Color.Black });
                pai.painelIndicadorGB.iniciaMedida();

                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaGB(ensaio, i))
                {
                    // Unlike HP, a failed GB send is not retried. Code G01 is shown and the
                    // measurement is marked for a redo.
                    MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: G01.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: G01.");
                    s = "\t\tConexão perdida.  Código: G01.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // A new result object per attempt. Its r and i are overwritten below when a
                // measurement that did not start is failed and continued.
                resultado.resultadoGB.medidas[i] = new ResultadoMedidaGB();
                int estado = Definicoes.RESULTADO_MEDIDA.CONTINUA;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: G02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: G02.");
                            }
                            pai.interrompeEnsaio = false;
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        if (estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA)
                        {
                            pai.painelIndicadorGB.atualiza(resultado, i);
                        }
                        // 400 ms between GB polls; the last argument is handed on to
                        // solicitaRespostaGB.
                        Thread.Sleep(400);
                        estado = pai.comunicacao.solicitaRespostaGB(ensaio, resultado, i,6);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                // ERRO: the message is printed and the measurement is marked for a redo. The
                // not-started case then asks the operator what to do.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                {
                    s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    medidaRoda = true;
                    if (pai.inicioRemotoAtivo)
                        pai.clipboardEnvia("#CONTROLADOR ERRO-GB-" + pai.comunicacao.codErroRecebido + " : " + msgsErro[pai.comunicacao.codErroRecebido]);

                    // NAO_INICIOU opens a three-way dialog. Cancel returns at once. Redo keeps
                    // medidaRoda true, so the same index repeats through the else branch at the
                    // end.
                    if (pai.comunicacao.codErroRecebido == Definicoes.ERRO_MEDIDA.NAO_INICIOU)
                    {
                        FormRefazer formRefazer = new FormRefazer(pai, "A medida não pôde ser feita. \r\nOs cabos não foram conectados ou não há continuidade no aterramento.", "REFAZER", "REPROVAR E CONTINUAR", "CANCELAR ENSAIO");
                        formRefazer.ShowDialog();
                        if (pai.cancelaEnsaio == true)
                            return true;
                        if (pai.medidaRefaz == false)
                        {
                            // Choosing to fail and go on turns the error into a finished
                            // measurement with r = SUPER and i = 0, which fails the r_max check
                            // and prints as "SUP".
                            medidaRoda = false;
                            estado = Definicoes.RESULTADO_MEDIDA.FINALIZADA;
                            resultado.resultadoGB.medidas[i].r = Constantes.SUPER;
                            resultado.resultadoGB.medidas[i].i = 0;
                            fonteDesligada = true;
                        }

                    }
                }

                // ERRO_CONEXAO: code G03 is shown and the measurement is redone after the
                // instruction form.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                {
                    MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: G03.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: G03.");
                    s = "\t\tConexão perdida. Código: G03.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }

                // Grading: r above r_max fails with REPROVADO_RMAX, below r_min fails with
                // REPROVADO_RMIN, anything else passes. Example with limits 0 to 100 mR: 150 fails
                // RMAX and 40 passes.
                if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                {
                    //calcula resultado
                    if (resultado.resultadoGB.medidas[i].r > ensaio.configGB.medidas[i].r_max)
                        resultado.resultadoGB.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_RMAX;
                    else if (resultado.resultadoGB.medidas[i].r < ensaio.configGB.medidas[i].r_min)
                        resultado.resultadoGB.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_RMIN;
                    else
                        resultado.resultadoGB.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;

                    //apresenta resultado
                    s = "\t\tResultado Medida";
                    s += Convert.ToString(i + 1);
                    s += ":";
                    s += Convert.ToString(resultado.resultadoGB.medidas[i].i);
                    // The LGI2000 reports GB current in mA; other testers report it in A.
                    if(ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                        s += "mA ";
                    else
                        s += "A ";
                    // SUPER is the over-range marker; it prints as "SUP" instead of a number.
                    if (resultado.resultadoGB.medidas[i].r != Constantes.SUPER)
                        s += Convert.ToString(resultado.resultadoGB.medidas[i].r);
                    else
                        s += "SUP ";
                    s += "mR ";
                    // The verdict text comes from GBResultado.texto, indexed by the result code.
                    s += GBResultado.texto[resultado.resultadoGB.medidas[i].resultado];
                    if (resultado.resultadoGB.medidas[i].resultado == Definicoes.RESULTADO.APROVADO)
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Green });
                    else
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });

                    log.Information("Medida GB" + Convert.ToString(i + 1) + " finalizada");
                }

                // The generic redo prompt is skipped when fonteDesligada is set, because that
                // attempt was already decided in the not-started dialog.
                if (resultado.resultadoGB.medidas[i].resultado != Definicoes.RESULTADO.APROVADO && medidaRoda == false && ensaio.opcaoRefazerReprovadas == true && fonteDesligada == false)
                {
                    FormRefazer formRefazer = new FormRefazer(this.pai);
                    formRefazer.ShowDialog();
                }

                // The panel closes the attempt whatever its outcome.
                pai.painelIndicadorGB.finalizaMedida(resultado, i);

                //caso medida tenha sido aprovada, avança para proxima medida e salva os dados anteriores
                if (medidaRoda == false && pai.medidaRefaz == false)
                {
                    // Accepted: advance and save the count, as in HP.
                    i++;
                    parcialMedidasFinalizadas = i;
                    gravaEnsaioParcial();
                }
                else
                {
                    // Not accepted: the same index repeats and medidaRefaz is cleared.
                    pai.medidaRefaz = false;
                }
            }

            //caso resultado seja aprovado indica resultado final aprovado de toda a etapa
            resultado.resultadoGB.resultado = true;
            // The stage passes only if every measurement holds APROVADO.
            for (i = 0; i < ensaio.configGB.num_medidas; i++)
                if (resultado.resultadoGB.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                    resultado.resultadoGB.resultado = false;

            return true;
        }
        /// <summary>
        /// Runs the IR measurements with the HP and GB flow. It grades r against r_min, and against
        /// r_max when r_max is at most IR_RMAX_MAX. Polls run every 300 ms through
        /// solicitaRespostaIR. A failed send marks a redo with I01 and a lost link marks one with
        /// I03.
        /// </summary>
        public bool ExecutaEnsaioIR()
        {
            int i = 0;
            string s;
            bool medidaRoda = false;

            //se ensaio parcial, escolhe ultima medida executada
            if (parcialRetomando == true)
            {
                // Resume position, as in HP; the resumed measurement waits for the operator.
                i = parcialMedidasFinalizadas;
                parcialRetomando = false;
                if (i < ensaio.configIR.num_medidas)
                    ensaio.configIR.medidas[i].inicio = false;
            }
            else
            {
                parcialMedidasFinalizadas = 0;
            }

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);
            s = "Ensaio de resistência de isolação - Iniciando";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            while (i < ensaio.configIR.num_medidas)
            {
                if (pai.inicioRemotoAtivo)
                    pai.clipboardEnvia("#CONTROLADOR IR " + (i + 1).ToString());

                log.Information("Medida IR" + Convert.ToString(i + 1) + " iniciada");

                s = "\tMedida";
                s += Convert.ToString(i + 1);
                if (!String.IsNullOrEmpty(ensaio.configIR.medidas[i].observacao))
                    s = s + " - " + ensaio.configIR.medidas[i].observacao;
                s += ":";
                // The LGI2000 line describes where the test is applied, chosen by tipo:
                // PLUG_DIRETO, PLUG_REVERSA, or any other value for the applied-part case. Other
                // testers add the test voltage at the end instead.
                if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                {
                    if (ensaio.configIR.medidas[i].tipo == Definicoes.IR_MEDIDA_TIPO.PLUG_DIRETO)
                        s += " Fase-Neutro para gabinete / ";
                    else if (ensaio.configIR.medidas[i].tipo == Definicoes.IR_MEDIDA_TIPO.PLUG_REVERSA)
                        s += " Fase-Neutro para parte aplicada / ";
                    else
                        s += " Parte aplicada tipo F para gabinete / ";
                }
                s = s + Convert.ToString(ensaio.configIR.medidas[i].tempo) + "s / ";
                // An r_max above IR_RMAX_MAX means there is no upper limit; the line then shows only
                // the minimum.
                if (ensaio.configIR.medidas[i].r_max <= Constantes.IR_RMAX_MAX)
                    s = s + "resistência de " + Utils.RIR2string(ensaio.configIR.medidas[i].r_min) + " a " + Utils.RIR2string(ensaio.configIR.medidas[i].r_max);
                else
                    s = s + "resistência acima de " + Utils.RIR2string(ensaio.configIR.medidas[i].r_min);
                if (ensaio.testador != Definicoes.TESTADOR_MODELOS.LGI2000)
                    s = s + " / " + ensaio.configIR.medidas[i].tensao.ToString() + "V";
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                if ((ensaio.configIR.medidas[i].inicio == false) || (medidaRoda == true))
                {
                    // For the LGI2000 the relays are reset before the instruction form, as in GB.
                    if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                        if (!pai.comunicacao.enviaResetReles(ensaio))
                            textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
                    // ****** abre tela de instrução e espera comando de iniciar medida
                    this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Ensaio de resistência de isolação - Medida " + Convert.ToString(i + 1), ensaio.configIR.medidas[i].instrucao, ensaio.configIR.medidas[i].imagem });
                    // **** espera pulso da placa softkey ****
                    while (pai.continuaEnsaio == false)
                    {
                        // Spin-wait for the operator; a cancel leaves the stage without a verdict.
                        if (pai.cancelaEnsaio == true)
                        {
                            return true;
                        }
                    }
                    pai.continuaEnsaio = false;
                }
                // Clears the redo marker for the new attempt.
                medidaRoda = false;
                Thread.Sleep(500);
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tRealizando Medida" + Convert.ToString(i + 1), Color.Black });
                pai.painelIndicadorIR.iniciaMedida();

                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaIR(ensaio, i))
                {
                    // A failed send is not retried. Code I01 is shown and the measurement is
                    // marked for a redo.
                    MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: I01.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: I01.");
                    s = "\t\tConexão perdida.  Código: I01.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // A new result object per attempt, so a redo starts from empty readings.
                resultado.resultadoIR.medidas[i] = new ResultadoMedidaIR();
                int estado = Definicoes.RESULTADO_MEDIDA.CONTINUA;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: I02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: I02.");
                            }
                            pai.interrompeEnsaio = false;
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        if (estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA)
                        {
                            pai.painelIndicadorIR.atualiza(resultado, i);
                        }
                        // IR waits 300 ms between polls.
                        Thread.Sleep(300);
                        estado = pai.comunicacao.solicitaRespostaIR(ensaio, resultado, i,20);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                // The verdict starts as APROVADO and is downgraded: r below r_min gives
                // REPROVADO_RMIN. Example: r_min 100 and r = 50 gives RMIN; with r_max above
                // IR_RMAX_MAX, any r of at least r_min passes.
                if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                {
                    //calcula resultado
                    resultado.resultadoIR.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;
                    if (resultado.resultadoIR.medidas[i].r < ensaio.configIR.medidas[i].r_min)
                        resultado.resultadoIR.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_RMIN;
                    // The upper limit applies only when r_max is at most IR_RMAX_MAX, the same rule
                    // used for the header line.
                    if (ensaio.configIR.medidas[i].r_max <= Constantes.IR_RMAX_MAX)
                        if (resultado.resultadoIR.medidas[i].r > ensaio.configIR.medidas[i].r_max)
                            resultado.resultadoIR.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_RMAX;

                    //apresenta resultado
                    s = "\t\tResultado Medida";
                    s += Convert.ToString(i + 1);
                    s += ":";
                    // The resistance is formatted by Utils.RIR2string, the same function used for
                    // the limits in the setup line. For testers other than the LGI2000, the
                    // voltage read back is appended.
                    s += Utils.RIR2string(resultado.resultadoIR.medidas[i].r);
                    if (ensaio.testador != Definicoes.TESTADOR_MODELOS.LGI2000)
                        s = s + " " + resultado.resultadoIR.medidas[i].v.ToString() + "V";
                    s = s + " " + IRResultado.texto[resultado.resultadoIR.medidas[i].resultado];
                    if (resultado.resultadoIR.medidas[i].resultado == Definicoes.RESULTADO.APROVADO)
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Green });
                    else
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });

                    log.Information("Medida IR" + Convert.ToString(i + 1) + " finalizada");
                }

                // ERRO: the message is printed, the measurement is marked for a redo and remote
                // mode is told the code.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                {
                    s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    medidaRoda = true;
                    if (pai.inicioRemotoAtivo)
                        pai.clipboardEnvia("#CONTROLADOR ERRO-IR-" + pai.comunicacao.codErroRecebido + " : " + msgsErro[pai.comunicacao.codErroRecebido]);
                }

                // ERRO_CONEXAO: code I03 is shown and the measurement is redone.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                {
                    MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: I03.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento.  Código: I03.");
                    s = "\t\tConexão perdida. Código: I03.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                    medidaRoda = true;
                }

                // Optional redo prompt for a finished but failed measurement; the answer is read
                // from pai.medidaRefaz below.
                if (resultado.resultadoIR.medidas[i].resultado != Definicoes.RESULTADO.APROVADO && medidaRoda == false && ensaio.opcaoRefazerReprovadas == true)
                {
                    FormRefazer formRefazer = new FormRefazer(this.pai);
                    formRefazer.ShowDialog();
                }
                // The panel closes the attempt whatever its outcome.
                pai.painelIndicadorIR.finalizaMedida(resultado, i);

                //caso medida tenha sido aprovada, avança para proxima medida e salva os dados anteriores
                if (medidaRoda == false && pai.medidaRefaz == false)
                {
                    // Accepted: advance and save the count, as in HP.
                    i++;
                    parcialMedidasFinalizadas = i;
                    gravaEnsaioParcial();
                }
                else
                {
                    pai.medidaRefaz = false;
                }
            }

            //caso resultado seja aprovado indica resultado final aprovado de toda a etapa
            resultado.resultadoIR.resultado = true;
            // The stage passes only if every measurement holds APROVADO.
            for (i = 0; i < ensaio.configIR.num_medidas; i++)
                if (resultado.resultadoIR.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                    resultado.resultadoIR.resultado = false;

            return true;
        }
        /// <summary>
        /// Runs the LC measurements. For testers other than the LGI2000 it first prints the supply
        /// limits and checks the supply voltage through leituraAlimentacaoLCT. The LGI2000 grades
        /// one current, ifuga, against i_min and i_max. Other testers grade an AC and a DC leakage
        /// current separately and reset the relays after the stage. Polls run once a second, after
        /// an extra 500 ms pause.
        /// </summary>
        public bool ExecutaEnsaioLC()
        {
            int i = 0;
            string s;
            bool medidaRoda = false;

            //se ensaio parcial, escolhe ultima medida executada
            if (parcialRetomando == true)
            {
                // Resume position, as in HP; the resumed measurement waits for the operator.
                i = parcialMedidasFinalizadas;
                parcialRetomando = false;
                if (i < ensaio.configLC.num_medidas)
                    ensaio.configLC.medidas[i].inicio = false;
            }
            else
            {
                parcialMedidasFinalizadas = 0;
            }

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);
            s = "Ensaio de corrente de fuga - Iniciando";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            if (ensaio.testador != Definicoes.TESTADOR_MODELOS.LGI2000)
            {
                s = "\tConfigurações: ";
                s += " Vmin=";
                s = s + Convert.ToString(ensaio.configLC.valimMin) + "V";
                s += " Vmax=";
                s = s + Convert.ToString(ensaio.configLC.valimMax) + "V";
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                //verifica se a tensão de alimentação está dentro do intervalo aceitável, caso contrário cancela o ensaio
                if (!leituraAlimentacaoLCT())
                {
                    // Any failure of the supply check (cancel, send error, device error or lost
                    // link) sets cancelaEnsaio. Later positions are then skipped and Inicia
                    // reports a cancelled run; this stage gets no verdict.
                    pai.cancelaEnsaio = true;
                    return true;
                }
            }
            while (i < ensaio.configLC.num_medidas)
            {
                if (pai.inicioRemotoAtivo)
                    pai.clipboardEnvia("#CONTROLADOR LC " + (i + 1).ToString());

                log.Information("Medida LC" + Convert.ToString(i + 1) + " iniciada");

                s = "\tMedida";
                s += Convert.ToString(i + 1);
                if (!String.IsNullOrEmpty(ensaio.configLC.medidas[i].observacao))
                    s = s + " - " + ensaio.configLC.medidas[i].observacao;
                s += ":";
                // The LGI2000 line gives the method (direto or alternativo) and where the leakage
                // flows. Other testers print each switch as L or D, plus the three phase switches
                // only when temModTrif is set, the DMT1 and DMT2 selections and both times.
                if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                {
                    if (ensaio.configLC.medidas[i].metodo == Definicoes.LC_MEDIDA_METODO.DIRETO)
                        s += " Método direto - ";
                    else
                        s += " Método alternativo - ";
                    if (ensaio.configLC.medidas[i].local == Definicoes.LC_MEDIDA_LOCAL.EQUIPAMENTO)
                        s += " Corrente de fuga pelo equipamento";
                    else
                        s += " Corrente de fuga pela parte aplicada";
                }
                else
                {
                    if (ensaio.configLC.medidas[i].S1)
                        s += " S1-L";
                    else
                        s += " S1-D";
                    if (ensaio.configLC.medidas[i].S5)
                        s += " S5-L"; 
                    else
                        s += " S5-D";
                    if (ensaio.configLC.medidas[i].S7)
                        s += " S7-L";
                    else
                        s += " S7-D";
                    if (ensaio.configLC.medidas[i].S9)
                        s += " S9-L";
                    else
                        s += " S9-D";
                    if (ensaio.configLC.medidas[i].S10)
                        s += " S10-L";
                    else
                        s += " S10-D";
                    if (ensaio.configLC.medidas[i].S12)
                        s += " S12-L";
                    else
                        s += " S12-D";
                    if (ensaio.configLC.medidas[i].S13)
                        s += " S13-L";
                    else
                        s += " S13-D";
                    if (ensaio.configLC.temModTrif)
                    {
                        if (ensaio.configLC.medidas[i].SF1)
                            s += " SF1-L";
                        else
                            s += " SF1-D";
                        if (ensaio.configLC.medidas[i].SF2)
                            s += " SF2-L";
                        else
                            s += " SF2-D";
                        if (ensaio.configLC.medidas[i].SF3)
                            s += " SF3-L";
                        else
                            s += " SF3-D";
                    }

                    // DMT1 and DMT2 print only for the values listed; any other value adds nothing
                    // to the line.
                    if (ensaio.configLC.medidas[i].DMT1 == Definicoes.LC_DMT1.T1)
                        s += " DMT1-T1";
                    if (ensaio.configLC.medidas[i].DMT1 == Definicoes.LC_DMT1.BDM1)
                        s += " DMT1-Bdm1";
                    if (ensaio.configLC.medidas[i].DMT1 == Definicoes.LC_DMT1.V110)
                        s += " DMT1-V110";
                    if (ensaio.configLC.medidas[i].DMT2 == Definicoes.LC_DMT2.T2)
                        s += " DMT2-T2";
                    if (ensaio.configLC.medidas[i].DMT2 == Definicoes.LC_DMT2.BDM2)
                        s += " DMT2-Bdm2";
                    s = s + " Tempo1-" + ensaio.configLC.medidas[i].tempo1.ToString() + "s";
                    s = s + " Tempo2-" + ensaio.configLC.medidas[i].tempo2.ToString() + "s";
                }
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                // The instruction form opens when inicio is false or a redo is due. For the
                // LGI2000 the relays are reset first.
                if ((ensaio.configLC.medidas[i].inicio == false) || (medidaRoda == true))
                {
                    if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                        if (!pai.comunicacao.enviaResetReles(ensaio))
                            textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
                    // ****** abre tela de instrução e espera comando de iniciar medida
                    this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Ensaio de corrente de fuga - Medida " + Convert.ToString(i + 1), ensaio.configLC.medidas[i].instrucao, ensaio.configLC.medidas[i].imagem });
                    // **** espera pulso da placa softkey ****
                    while (pai.continuaEnsaio == false)
                    {
                        // Spin-wait for the operator; a cancel leaves the stage without a verdict.
                        if (pai.cancelaEnsaio == true)
                        {
                            return true;
                        }
                    }
                    pai.continuaEnsaio = false;
                }
                // Clears the redo marker for the new attempt.
                medidaRoda = false;
                Thread.Sleep(500);
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tRealizando Medida" + Convert.ToString(i + 1), Color.Black });
                pai.painelIndicadorLC.iniciaMedida();

                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaLC(ensaio, i))
                {
                    // A failed send is not retried. Code L01 is shown and the measurement is
                    // marked for a redo.
                    MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: L01.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L01.");
                    s = "\t\tConexão perdida.  Código: L01.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // A new result object per attempt, so a redo starts from empty readings.
                resultado.resultadoLC.medidas[i] = new ResultadoMedidaLC();
                // An extra half second after the send and before polling, on top of the 500 ms
                // before the send.
                Thread.Sleep(500);
                int estado = Definicoes.RESULTADO_MEDIDA.CONTINUA;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: L02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L02.");
                            }
                            pai.interrompeEnsaio = false;
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        if (estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA)
                        {
                            pai.painelIndicadorLC.atualiza(resultado, i);
                        }
                        // LC polls once a second.
                        Thread.Sleep(1000);
                        estado = pai.comunicacao.solicitaRespostaLC(ensaio, resultado, i,6);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                {
                    //calcula resultado
                    s = "\t\tResultado Medida";
                    s += Convert.ToString(i + 1);
                    s += ":";
                    // LGI2000 grading: ifuga above i_max gives REPROVADO_IMAX and below i_min
                    // gives REPROVADO_IMIN. Values above CORRENTE_MAX.LC_GERAL print as SUP; the
                    // unit is µA.
                    if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                    {
                        if (resultado.resultadoLC.medidas[i].ifuga > ensaio.configLC.medidas[i].i_max)
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMAX;
                        else if (resultado.resultadoLC.medidas[i].ifuga < ensaio.configLC.medidas[i].i_min)
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMIN;
                        else
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;

                        if (resultado.resultadoLC.medidas[i].ifuga <= Definicoes.CORRENTE_MAX.LC_GERAL)
                            s += Convert.ToString(resultado.resultadoLC.medidas[i].ifuga);
                        else
                            s += "SUP";

                        s += "uA";
                    }
                    else
                    {
                        // Other testers: the verdict starts as APROVADO and AC is checked before
                        // DC, each keeping its own verdict in resultadoCA and resultadoCC. The
                        // overall code takes the last failure found, so DC wins when both fail.
                        // Example: AC 120 with CAmax 100 and DC in range gives IMAX overall and
                        // for CA; if DC is also below CCmin, the overall code becomes IMIN.
                        resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;
                        //define o limite para CA e CC de acordo com que foi preenchido no ensaio, porém o limite será sempre configurado para até 10000
                        if (resultado.resultadoLC.medidas[i].ifugaCA > ensaio.configLC.medidas[i].CAmax)
                        {
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMAX;
                            resultado.resultadoLC.medidas[i].resultadoCA = Definicoes.RESULTADO.REPROVADO_IMAX;
                        }
                        else if (resultado.resultadoLC.medidas[i].ifugaCA < ensaio.configLC.medidas[i].CAmin)
                        {
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMIN;
                            resultado.resultadoLC.medidas[i].resultadoCA = Definicoes.RESULTADO.REPROVADO_IMIN;

                        }
                        else
                        {
                            resultado.resultadoLC.medidas[i].resultadoCA = Definicoes.RESULTADO.APROVADO;
                        }

                        //Definição dos limites de CC
                        if (resultado.resultadoLC.medidas[i].ifugaCC > ensaio.configLC.medidas[i].CCmax)
                        {
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMAX;
                            resultado.resultadoLC.medidas[i].resultadoCC = Definicoes.RESULTADO.REPROVADO_IMAX;
                        }
                        else if (resultado.resultadoLC.medidas[i].ifugaCC < ensaio.configLC.medidas[i].CCmin)
                        {
                            resultado.resultadoLC.medidas[i].resultado = Definicoes.RESULTADO.REPROVADO_IMIN;
                            resultado.resultadoLC.medidas[i].resultadoCC = Definicoes.RESULTADO.REPROVADO_IMIN;
                        }
                        else
                        {
                            resultado.resultadoLC.medidas[i].resultadoCC = Definicoes.RESULTADO.APROVADO;
                        }

                        // AC and DC values above their own CORRENTE_MAX limits print as SUP.
                        if (resultado.resultadoLC.medidas[i].ifugaCA <= Definicoes.CORRENTE_MAX.LC_CA)
                            s += Convert.ToString(resultado.resultadoLC.medidas[i].ifugaCA);
                        else
                            s += "SUP ";

                        s += "uA CA ";

                        if (resultado.resultadoLC.medidas[i].ifugaCC <= Definicoes.CORRENTE_MAX.LC_CC)
                            s += Convert.ToString(resultado.resultadoLC.medidas[i].ifugaCC);
                        else
                            s += "SUP";
                        s += "uA CC";

                    }
                    // The verdict text from LCResultado.texto is appended for both kinds of
                    // tester.
                    s = s + " " + LCResultado.texto[resultado.resultadoLC.medidas[i].resultado];
					
					//verificação da corrente de fuga para a impressão de informação
                    if ((resultado.resultadoLC.medidas[i].ifuga > Definicoes.CORRENTE_MAX.LC_GERAL) || resultado.resultadoLC.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    else
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Green });

                    log.Information("Medida LC" + Convert.ToString(i + 1) + " finalizada");
                }
                // ERRO: the message is printed, the measurement is marked for a redo and remote
                // mode is told the code.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                {
                    s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    medidaRoda = true;
                    if (pai.inicioRemotoAtivo)
                        pai.clipboardEnvia("#CONTROLADOR ERRO-LC-" + pai.comunicacao.codErroRecebido + " : " + msgsErro[pai.comunicacao.codErroRecebido]);
                }

                // ERRO_CONEXAO: code L03 is shown and the measurement is redone.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                {
                    MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: L03.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L03.");
                    s = "\t\tConexão perdida. Código: L03.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }

                // Optional redo prompt for a finished but failed measurement; the answer is read
                // from pai.medidaRefaz below.
                if (resultado.resultadoLC.medidas[i].resultado != Definicoes.RESULTADO.APROVADO && medidaRoda == false && ensaio.opcaoRefazerReprovadas == true)
                {
                    FormRefazer formRefazer = new FormRefazer(this.pai);
                    formRefazer.ShowDialog();
                }

                // The panel closes the attempt whatever its outcome.
                pai.painelIndicadorLC.finalizaMedida(resultado, i);

                //caso medida tenha sido aprovada, avança para proxima medida e salva os dados anteriores
                if (medidaRoda == false && pai.medidaRefaz == false)
                {
                    // Accepted: advance and save the count, as in HP.
                    i++;
                    parcialMedidasFinalizadas = i;
                    gravaEnsaioParcial();
                }
                else
                {
                    pai.medidaRefaz = false;
                }
            }
            if (ensaio.testador != Definicoes.TESTADOR_MODELOS.LGI2000)
            {
                //reinicializa os relés visto que durante o ensaio de corrente de fuga eles podem ser alterados
                Thread.Sleep(50);
                // A failed reset is only reported; the stage verdict below is computed regardless.
                if (!pai.comunicacao.enviaResetReles(ensaio))
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
            }
            //caso resultado seja aprovado indica resultado final aprovado de toda a etapa
            resultado.resultadoLC.resultado = true;
            // The stage passes only if every measurement holds APROVADO.
            for (i = 0; i < ensaio.configLC.num_medidas; i++)
                if (resultado.resultadoLC.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                    resultado.resultadoLC.resultado = false;

            return true;
        }
        /// <summary>
        /// Measures the supply voltage before the LC stage on testers other than the LGI2000, and
        /// returns true only for a reading within valimMin to valimMax. It waits for the operator
        /// once, then repeats send-and-poll until a reading is in range; an out-of-range reading
        /// asks the operator to redo or cancel. It returns false on cancel, send failure,
        /// measurement error or lost link, and the caller turns false into a cancelled run.
        /// </summary>
        public bool leituraAlimentacaoLCT()
        {
            int i = 0;
            string s;
            bool medidaRoda = false;
            // Loop condition; it becomes true only on an in-range reading.
            bool leituraFiltrada = false;

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);

            s = "\tMedindo tensão de alimentação";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            log.Information("Medida LC alimentação iniciada");
            // ****** abre tela de instrução e espera comando de iniciar medida
            this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Início das medidas de corrente de fuga - Leitura da alimentação", "",""});
            // **** espera pulso da placa softkey ****
            while (pai.continuaEnsaio == false)
            {
                // Unlike the stages, a cancel during this wait prints a line and returns false.
                if (pai.cancelaEnsaio == true)
                {
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tMedida de tensão de alimentação cancelada.", Color.Black });
                    return false;
                }
            }
            pai.continuaEnsaio = false;
            // Each pass re-sends the supply reading command after 500 ms. The instruction form is
            // not shown again on a redo.
            while (leituraFiltrada == false)
            {
                Thread.Sleep(500);
                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaLCVAlim(ensaio))
                {
                    // A failed send ends the check at once with false; there is no redo at this
                    // point.
                    MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: L01.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L01.");
                    s = "\t\tConexão perdida.  Código: L01.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    return false;
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // Another 500 ms before polling starts.
                Thread.Sleep(500);
                int estado = 0;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: L02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L02.");
                            }
                            pai.interrompeEnsaio = false;
                            // An operator stop forces ERRO with code 3, which makes the check
                            // below return false.
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        // Polls once a second until a final state.
                        Thread.Sleep(1000);
                        estado = pai.comunicacao.solicitaRespostaLCVAlim(ensaio, resultado,3);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                    Utils.SynchronizedInvoke(pai.btnStop, () =>
                    {
                        pai.btnStop.Enabled = false;
                    });
                    if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                    {
                        // The panel shows the voltages before the range check.
                        pai.painelIndicadorLC.atualizaVAlim(resultado);

                        //define se a tensão de alimentação está dentro do intervalo ou não
                        bool okFonte = true;
                        // With temModTrif, all three phases vAlim, vAlimF2 and vAlimF3 must be
                        // within range. Example with limits 200 and 240: 230, 235 and 198 V fails
                        // on the third phase.
                        if (ensaio.configLC.temModTrif)
                        {
                            if (resultado.resultadoLC.vAlim < ensaio.configLC.valimMin || resultado.resultadoLC.vAlim > ensaio.configLC.valimMax ||
                                resultado.resultadoLC.vAlimF2 < ensaio.configLC.valimMin || resultado.resultadoLC.vAlimF2 > ensaio.configLC.valimMax ||
                                resultado.resultadoLC.vAlimF3 < ensaio.configLC.valimMin || resultado.resultadoLC.vAlimF3 > ensaio.configLC.valimMax)
                                okFonte = false;
                        }
                        else
                        {
                            if ((resultado.resultadoLC.vAlim < ensaio.configLC.valimMin) || (resultado.resultadoLC.vAlim > ensaio.configLC.valimMax))
                                okFonte = false;
                        }
                        // In range: the voltages print in green and the loop ends.
                        if (okFonte)
                        {
                            if (ensaio.configLC.temModTrif)
                                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tTensão de alimentação: " + Convert.ToString(resultado.resultadoLC.vAlim) + "V " + Convert.ToString(resultado.resultadoLC.vAlimF2) + "V " + Convert.ToString(resultado.resultadoLC.vAlimF3) + "V - Dentro do intervalo", Color.Green });
                            else
                                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tTensão de alimentação: " + Convert.ToString(resultado.resultadoLC.vAlim) + "V - Dentro do intervalo", Color.Green });
                            leituraFiltrada = true;
                        }
                        else
                        {
                            if (ensaio.configLC.temModTrif)
                                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tTensão de alimentação: " + Convert.ToString(resultado.resultadoLC.vAlim) + "V " + Convert.ToString(resultado.resultadoLC.vAlimF2) + "V " + Convert.ToString(resultado.resultadoLC.vAlimF3) + "V - Fora do intervalo", Color.Red });
                            else
                                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tTensão de alimentação: " + Convert.ToString(resultado.resultadoLC.vAlim) + "V - Fora do intervalo", Color.Red });
                            // Out of range: the dialog offers redo or cancel. If the run is not
                            // cancelled, the loop measures again.
                            FormRefazer formRefazer = new FormRefazer(pai, "A alimentação está fora do intervalo","REFAZER","CANCELAR ENSAIO");
                            formRefazer.ShowDialog();
                            if (pai.cancelaEnsaio == true)
                                return false;
                        }

                        log.Information("Medida LC alimentação finalizada");
                    }

                    // A device error, including an operator stop, ends the check with false.
                    if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                    {
                        s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                        return false;
                    }

                    // A lost link shows code L03 and ends the check with false.
                    if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                    {
                        MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: L03.");
                        log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: L03.");
                        s = "\t\tConexão perdida. Código: L03.";
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the TF measurements with the same loop as the other stages, polling every 300 ms
        /// through solicitaRespostaTF. Grading writes numeric result codes 1 to 12, which index
        /// TFResultado.texto. The LGI2000 checks voltage, then current or apparent power depending
        /// on formaControle. Other testers check voltage, then current, apparent power, real power
        /// and power factor in a fixed order.
        /// </summary>
        public bool ExecutaEnsaioTF()
        {
            int i = 0;
            string s;
            bool medidaRoda = false;

            //se ensaio parcial, escolhe ultima medida executada
            if (parcialRetomando == true)
            {
                // Resume position, as in HP; the resumed measurement waits for the operator.
                i = parcialMedidasFinalizadas;
                parcialRetomando = false;
                if (i < ensaio.configTF.num_medidas)
                    ensaio.configTF.medidas[i].inicio = false;
            }
            else
            {
                parcialMedidasFinalizadas = 0;
            }

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            AbreFormInstrucaoDelegate abreFormInstrucaoDelegate = new AbreFormInstrucaoDelegate(abreFormInstrucao);
            s = "TF - Ensaio funcional - Iniciando";
            textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
            while (i < ensaio.configTF.num_medidas)
            {
                if (pai.inicioRemotoAtivo)
                    pai.clipboardEnvia("#CONTROLADOR TF " + (i + 1).ToString());

                log.Information("Medida TF" + Convert.ToString(i + 1) + " iniciada");

                s = "\tMedida";
                s += Convert.ToString(i + 1);
                if (!String.IsNullOrEmpty(ensaio.configTF.medidas[i].observacao))
                    s = s + " - " + ensaio.configTF.medidas[i].observacao;
                s += ":";
                // The LGI2000 line gives voltage limits, current or VA limits depending on
                // formaControle, and time. Other testers show voltage with no decimals, current
                // with three, VA, W, power factor with two, and time.
                if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                {
                    s = s + ensaio.configTF.medidas[i].v_min.ToString() + "V a " + ensaio.configTF.medidas[i].v_max.ToString() + "V / ";
                    // formaControle CORRENTE means the LGI2000 limits are current limits; any other value
                    // means apparent power limits.
                    if (ensaio.configTF.formaControle == TFFormaControle.CORRENTE)
                        s = s + ensaio.configTF.medidas[i].i_min.ToString() + "A a " + ensaio.configTF.medidas[i].i_max.ToString() + "A / ";
                    else
                        s = s + ensaio.configTF.medidas[i].p_min.ToString() + "VA a " + ensaio.configTF.medidas[i].p_max.ToString() + "VA / ";
                    s = s + ensaio.configTF.medidas[i].tempo.ToString() + "s";
                }
                else
                {
                    s = s + ensaio.configTF.medidas[i].v_min.ToString("F0") + "V a " + ensaio.configTF.medidas[i].v_max.ToString("F0") + "V / ";
                    s = s + ensaio.configTF.medidas[i].i_min.ToString("F3") + "A a " + ensaio.configTF.medidas[i].i_max.ToString("F3") + "A / ";
                    s = s + ensaio.configTF.medidas[i].pap_min.ToString() + "VA a " + ensaio.configTF.medidas[i].pap_max.ToString() + "VA / ";
                    s = s + ensaio.configTF.medidas[i].pat_min.ToString() + "W a " + ensaio.configTF.medidas[i].pat_max.ToString() + "W / ";
                    s = s + "FP de " + ensaio.configTF.medidas[i].fp_min.ToString("F2") + " a " + ensaio.configTF.medidas[i].fp_max.ToString("F2") + " / ";
                    s = s + ensaio.configTF.medidas[i].tempo.ToString() + "s";
                }
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                if ((ensaio.configTF.medidas[i].inicio == false) || (medidaRoda == true))
                {
                    // For the LGI2000 the relays are reset before the instruction form.
                    if (ensaio.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                        if (!pai.comunicacao.enviaResetReles(ensaio))
                            textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Problema na reinicialização dos relés.", Color.Red });
                    // ****** abre tela de instrução e espera comando de iniciar medida
                    this.pai.BeginInvoke(abreFormInstrucaoDelegate, new Object[] { pai, "Ensaio funcional - Medida " + Convert.ToString(i + 1), ensaio.configTF.medidas[i].instrucao,ensaio.configTF.medidas[i].imagem });
                    // **** espera pulso da placa softkey ****
                    while (pai.continuaEnsaio == false)
                    {
                        // Spin-wait for the operator; a cancel leaves the stage without a verdict.
                        if (pai.cancelaEnsaio == true)
                        {
                            return true;
                        }
                    }
                    pai.continuaEnsaio = false;
                }
                // Clears the redo marker for the new attempt.
                medidaRoda = false;
                Thread.Sleep(500);
                textoSaida.BeginInvoke(escreveDelegate, new Object[] { "\t\tRealizando Medida" + Convert.ToString(i + 1), Color.Black });
                pai.painelIndicadorTF.iniciaMedida();

                //envia configurações da medida para o equipamento e inicia a medida
                if (!pai.comunicacao.enviaMedidaTF(ensaio, i))
                {
                    // A failed send is not retried. Code T01 is shown and the measurement is
                    // marked for a redo.
                    MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: T01.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: T01.");
                    s = "\t\tConexão perdida.  Código: T01.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    medidaRoda = true;
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = true;
                });
                // A new result object per attempt, so a redo starts from empty readings.
                resultado.resultadoTF.medidas[i] = new ResultadoMedidaTF();
                int estado = Definicoes.RESULTADO_MEDIDA.CONTINUA;
                if (medidaRoda == false)
                {
                    do
                    {
                        // === interrompe a medida caso seja apertada a tecla STOP no softkey
                        if (pai.interrompeEnsaio == true)
                        {
                            if (!pai.comunicacao.interrompeMedida(ensaio))
                            {
                                MessageBox.Show("Houve um problema na comunicação com o equipamento. Código: T02.");
                                log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: T02.");
                            }
                            pai.interrompeEnsaio = false;
                            estado = Definicoes.RESULTADO_MEDIDA.ERRO;
                            pai.comunicacao.codErroRecebido = 3;
                            break;
                        }
                        if (estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA)
                        {
                            pai.painelIndicadorTF.atualiza(resultado, i);
                        }
                        // TF waits 300 ms between polls.
                        Thread.Sleep(300);
                        estado = pai.comunicacao.solicitaRespostaTF(ensaio, resultado, i,20);
                    }
                    while (estado == Definicoes.RESULTADO_MEDIDA.CONTINUA || estado == Definicoes.RESULTADO_MEDIDA.ATUALIZADA);
                }
                Utils.SynchronizedInvoke(pai.btnStop, () =>
                {
                    pai.btnStop.Enabled = false;
                });
                // The verdict starts as APROVADO. Voltage above v_max gives code 1 and below v_min
                // gives code 2. The checks that follow can overwrite a voltage failure: v above
                // v_max together with current above i_max ends with code 3.
                if (estado == Definicoes.RESULTADO_MEDIDA.FINALIZADA)
                {
                    //calcula resultado
                    resultado.resultadoTF.medidas[i].resultado = Definicoes.RESULTADO.APROVADO;
                    if (resultado.resultadoTF.medidas[i].v > ensaio.configTF.medidas[i].v_max)
                        resultado.resultadoTF.medidas[i].resultado = 1;
                    else if (resultado.resultadoTF.medidas[i].v < ensaio.configTF.medidas[i].v_min)
                        resultado.resultadoTF.medidas[i].resultado = 2;
                    // The LGI2000 compares i_p. With formaControle POTENCIA it is checked as VA
                    // against p_max and p_min (codes 5 and 6); otherwise it is checked as current
                    // against i_max and i_min (codes 3 and 4).
                    if (resultado.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                    {
                        if (ensaio.configTF.formaControle == TFFormaControle.POTENCIA)
                        {
                            // With formaControle POTENCIA, i_p is converted in place to VA as i_p × v /
                            // 1000. For example, 500 × 220 / 1000 = 110 VA. A later redo gets new
                            // data, so the conversion is not applied twice.
                            resultado.resultadoTF.medidas[i].i_p = resultado.resultadoTF.medidas[i].i_p * resultado.resultadoTF.medidas[i].v / 1000;
                            if (resultado.resultadoTF.medidas[i].i_p > ensaio.configTF.medidas[i].p_max)
                                resultado.resultadoTF.medidas[i].resultado = 5;
                            else if (resultado.resultadoTF.medidas[i].i_p < ensaio.configTF.medidas[i].p_min)
                                resultado.resultadoTF.medidas[i].resultado = 6;
                        }
                        else
                        {
                            if (resultado.resultadoTF.medidas[i].i_p > ensaio.configTF.medidas[i].i_max)
                                resultado.resultadoTF.medidas[i].resultado = 3;
                            else if (resultado.resultadoTF.medidas[i].i_p < ensaio.configTF.medidas[i].i_min)
                                resultado.resultadoTF.medidas[i].resultado = 4;
                        }
                    }
                    else
                    {
                        // Other testers: the first failing limit in the chain sets the code.
                        // Current gives 3 or 4, apparent power 7 or 8, real power 9 or 10, power
                        // factor 11 or 12. Example: current in range, pat below pat_min and fp
                        // above fp_max gives 10.
                        if (resultado.resultadoTF.medidas[i].i > ensaio.configTF.medidas[i].i_max)
                            resultado.resultadoTF.medidas[i].resultado = 3;
                        else if (resultado.resultadoTF.medidas[i].i < ensaio.configTF.medidas[i].i_min)
                            resultado.resultadoTF.medidas[i].resultado = 4;
                        else if (resultado.resultadoTF.medidas[i].pap > ensaio.configTF.medidas[i].pap_max)
                            resultado.resultadoTF.medidas[i].resultado = 7;
                        else if (resultado.resultadoTF.medidas[i].pap < ensaio.configTF.medidas[i].pap_min)
                            resultado.resultadoTF.medidas[i].resultado = 8;
                        else if (resultado.resultadoTF.medidas[i].pat > ensaio.configTF.medidas[i].pat_max)
                            resultado.resultadoTF.medidas[i].resultado = 9;
                        else if (resultado.resultadoTF.medidas[i].pat < ensaio.configTF.medidas[i].pat_min)
                            resultado.resultadoTF.medidas[i].resultado = 10;
                        else if (resultado.resultadoTF.medidas[i].fp > ensaio.configTF.medidas[i].fp_max)
                            resultado.resultadoTF.medidas[i].resultado = 11;
                        else if (resultado.resultadoTF.medidas[i].fp < ensaio.configTF.medidas[i].fp_min)
                            resultado.resultadoTF.medidas[i].resultado = 12;
                    }

                    //apresenta resultado
                    s = "\t\tResultado Medida";
                    s += Convert.ToString(i + 1);
                    s += ":";
                    // Report line: voltage with one decimal. The LGI2000 adds i_p, as VA with no
                    // decimals or as A with three. Other testers add current, VA, W and power
                    // factor.
                    s = s + resultado.resultadoTF.medidas[i].v.ToString("F1") + "V ";
                    if (resultado.testador == Definicoes.TESTADOR_MODELOS.LGI2000)
                    {
                        if (ensaio.configTF.formaControle == TFFormaControle.POTENCIA)
                            s = s + resultado.resultadoTF.medidas[i].i_p.ToString("F0") + "VA ";
                        else
                            s = s + resultado.resultadoTF.medidas[i].i_p.ToString("F3") + "A ";
                    }
                    else
                    {
                        s = s + resultado.resultadoTF.medidas[i].i.ToString("F3") + "A ";
                        s = s + resultado.resultadoTF.medidas[i].pap.ToString() + "VA ";
                        s = s + resultado.resultadoTF.medidas[i].pat.ToString() + "W ";
                        s = s + "FP=" + resultado.resultadoTF.medidas[i].fp.ToString("F2") + " ";
                    }
                    // The verdict text comes from TFResultado.texto, indexed by the code set
                    // above.
                    s += TFResultado.texto[resultado.resultadoTF.medidas[i].resultado];
                    if (resultado.resultadoTF.medidas[i].resultado == Definicoes.RESULTADO.APROVADO)
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Green });
                    else
                        textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });

                    log.Information("Medida TF" + Convert.ToString(i + 1) + " finalizada");
                }

                // ERRO: the message is printed and the measurement is marked for a redo.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO)
                {
                    s = "\t\t" + msgsErro[pai.comunicacao.codErroRecebido];
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Red });
                    medidaRoda = true;
                }

                // ERRO_CONEXAO: code T03 is shown and the measurement is redone.
                if (estado == Definicoes.RESULTADO_MEDIDA.ERRO_CONEXAO)
                {
                    MessageBox.Show("Houve um problema na comunicação com o equipamento.  Código: T03.");
                    log.Error("Erro - Houve um problema na comunicação com o equipamento. Código: T03.");
                    s = "\t\tConexão perdida. Código: T03.";
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });

                    medidaRoda = true;
                }

                // Optional redo prompt for a finished but failed measurement; the answer is read
                // from pai.medidaRefaz below.
                if (resultado.resultadoTF.medidas[i].resultado != Definicoes.RESULTADO.APROVADO && medidaRoda == false && ensaio.opcaoRefazerReprovadas == true)
                {
                    FormRefazer formRefazer = new FormRefazer(this.pai);
                    formRefazer.ShowDialog();
                }

                // The panel closes the attempt whatever its outcome.
                pai.painelIndicadorTF.finalizaMedida(resultado, i);

                //caso medida tenha sido aprovada, avança para proxima medida e salva os dados anteriores
                if (medidaRoda == false && pai.medidaRefaz == false)
                {
                    // Accepted: advance and save the count, as in HP.
                    i++;
                    parcialMedidasFinalizadas = i;
                    gravaEnsaioParcial();
                }
                else
                {
                    pai.medidaRefaz = false;
                }
            }

            //caso resultado seja aprovado indica resultado final aprovado de toda a etapa
            resultado.resultadoTF.resultado = true;
            // The stage passes only if every measurement holds APROVADO.
            for (i = 0; i < ensaio.configTF.num_medidas; i++)
                if (resultado.resultadoTF.medidas[i].resultado != Definicoes.RESULTADO.APROVADO)
                    resultado.resultadoTF.resultado = false;

            return true;
        }

        /// <summary>
        /// Writes the final result in the format chosen by opcaoGravacao: PDF, Excel, or TXT or CSV
        /// in a new-file or continuous variant. It repeats while the writer returns an empty path
        /// and the operator picks a new directory. The chosen directory replaces
        /// diretorioResultados in the ensaio object.
        /// </summary>
        private void gravaResultadoEnsaio()
        {
            // Null until a writer runs. An option matching none of the four branches leaves it
            // null and takes the error path.
            string arquivoResultado = null;
            bool mudaDiretorio = false;

            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);

            do
            {
                if (ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.PDF)
                {
                    ResultadoPDF resultadoPDF = new ResultadoPDF(pai, ensaio, resultado);
                    arquivoResultado = resultadoPDF.gravaResultadoPDF();
                }

                if (ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.EXCEL)
                {
                    ResultadoExcel resultadoExcel = new ResultadoExcel(ensaio, resultado);
                    arquivoResultado = resultadoExcel.gravaResultado();
                }

                // The _CONTINUO variants pass true, with arquivoResultados, to the writer; the
                // _NOVO variants pass false.
                if (ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.TXT_NOVO || ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.TXT_CONTINUO)
                {
                    ResultadoTXT resultadoTXT = new ResultadoTXT(pai, ensaio, resultado);
                    arquivoResultado = resultadoTXT.gravaResultadoTXT(ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.TXT_CONTINUO, ensaio.gravacaoResultados.arquivoResultados);
                }

                if (ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.CSV_NOVO || ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.CSV_CONTINUO)
                {
                    ResultadoCSV resultadoCSV = new ResultadoCSV(pai, ensaio, resultado);
                    arquivoResultado = resultadoCSV.gravaResultadoCSV(ensaio.gravacaoResultados.opcaoGravacao == Definicoes.ENSAIO_GRAVACAO_MODELO.CSV_CONTINUO, ensaio.gravacaoResultados.arquivoResultados);
                }

                //envia erro e pergunta se deseja repetir gravação em outro diretorio
                if (String.IsNullOrEmpty(arquivoResultado))
                {
                    // A null or empty path from the writer counts as a failed write.
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Erro ao gravar o arquivo com os resultados.", Color.Red });
                    DialogResult dialogResult = DialogResult.No;
                    string selectedPath = "";

                    //abre a caixa de dialogo numa outra thread pois estava ocorrendo um bug no datagrid do form ao ser redesenhado depois de fechada
                    Thread t = new Thread(() =>
                    {
                        // Both dialogs run on the extra thread, and the captured locals carry the
                        // operator's choice back to this method.
                        if (MessageBox.Show("Mudar temporariamente o local para gravação de resultados e tentar novamente?", "Regravar", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                            dialogResult = folderBrowserDialog.ShowDialog();
                            selectedPath = folderBrowserDialog.SelectedPath;
                        }
                    });
                    // FolderBrowserDialog needs a single-threaded apartment, so the thread is set
                    // to STA before Start.
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    // Join blocks until the operator answers, so the values read below are final.
                    t.Join();

                    // Only OK with a non-blank path retries. No, Cancel or an empty path ends the
                    // loop with the result not written.
                    if (dialogResult == DialogResult.OK && !String.IsNullOrWhiteSpace(selectedPath))
                    {
                        ensaio.gravacaoResultados.diretorioResultados = selectedPath;
                        mudaDiretorio = true;
                    }
                    else
                    {
                        mudaDiretorio = false;
                    }
                }
                else
                {
                    // On success the path is printed and the loop ends.
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { "Resultados gravados em: " + arquivoResultado, Color.Black });
                    mudaDiretorio = false;
                }
            }
            while (mudaDiretorio);
        }

        /// <summary>
        /// Signature of escreve, used with BeginInvoke to append a colored line from outside the
        /// control's thread.
        /// </summary>
        private delegate void EscreveDelegate(string texto, Color cor);
        /// <summary>
        /// Appends the text plus a newline, selects that same span from the end by its length and
        /// gives it the color. The caret then moves to the end and the view scrolls to it. Blue
        /// lines also get a 12 point font in the current family. It touches the control directly,
        /// so it runs through BeginInvoke on the control's thread.
        /// </summary>
        private void escreve(string texto, Color cor)
        {
            texto += "\n";
            this.textoSaida.AppendText(texto);
            this.textoSaida.Select(this.textoSaida.TextLength - texto.Length, texto.Length);
            this.textoSaida.SelectionColor = cor;
            if (cor == Color.Blue)
            {
                textoSaida.SelectionFont = new Font(textoSaida.SelectionFont.FontFamily, 12);
            }
            this.textoSaida.SelectionStart = this.textoSaida.Text.Length;
            this.textoSaida.ScrollToCaret();
        }

        /// <summary>
        /// Signature of abreFormInstrucao, used with pai.BeginInvoke.
        /// </summary>
        private delegate void AbreFormInstrucaoDelegate(Form1 pai, string titulo, string instrucao, string imagem);
        /// <summary>
        /// Shows the instruction form without blocking and disables the main form. The stage thread
        /// meanwhile spins on pai.continuaEnsaio.
        /// </summary>
        private void abreFormInstrucao(Form1 pai, string titulo, string instrucao, string imagem)
        {
            pai.formInstrucao = new FormInstrucao(pai,titulo,instrucao,imagem);
            pai.formInstrucao.Show();
            pai.Enabled = false;
        }
        /// <summary>
        /// Modal redo prompt with the default texts.
        /// </summary>
        private void abreFormRefazer(Form1 pai)
        {
            FormRefazer formRefazer = new FormRefazer(pai);
            formRefazer.ShowDialog();
        }

        /// <summary>
        /// Debug loop: sends the numbers 0 to 99 as a tens digit and a units digit, prints what was
        /// sent and received, and starts again at 0 until cancelaEnsaio is set. Example: i = 47
        /// sends 4 and 7 and prints "Enviado: 47". The received line joins recebido1 and recebido2;
        /// recebido0 is filled but not printed.
        /// </summary>
        public void streamDebugUSB()
        {
            EscreveDelegate escreveDelegate = new EscreveDelegate(escreve);
            ushort recebido0 = 0;
            ushort recebido1 = 0;
            ushort recebido2 = 0;
            ushort dezenaEnviada = 0;
            ushort unidadeEnviada = 0;
            while (!pai.cancelaEnsaio)
            {
                string s;
                for (int i = 0; i < 100; i++)
                {
                    dezenaEnviada = (ushort)(i / 10);
                    unidadeEnviada = (ushort)(i % 10);
                    s = "Enviado: " + dezenaEnviada.ToString() + unidadeEnviada.ToString();
                    pai.comunicacao.pacoteDebug(dezenaEnviada, unidadeEnviada, ref recebido0, ref recebido1, ref recebido2);
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    s = "Recebido: " + recebido1.ToString() + recebido2.ToString();
                    textoSaida.BeginInvoke(escreveDelegate, new Object[] { s, Color.Black });
                    // 300 ms between packets; the cancel flag is checked after each one.
                    Thread.Sleep(300);

                    if (pai.cancelaEnsaio == true)
                    {
                        break;
                    }
                }
                // The outer check returns after the inner loop has broken on a cancel.
                if (pai.cancelaEnsaio)
                    return;
            }
        }

        /// <summary>
        /// Writes the result so far, plus the position to resume from, to resultados/parciais. The
        /// file is named after the id, with '_' for each character a file name cannot hold, or
        /// after the start time when the id is empty, so two runs with the same id share one file.
        /// </summary>
        public void gravaEnsaioParcial()
        {
            // CreateDirectory does nothing when the folder already exists, so it runs before each
            // write.
            Directory.CreateDirectory("resultados/parciais");

            if (string.IsNullOrEmpty(resultado.id))
                parcialArquivo = "resultados/parciais/" + resultado.data.ToString("dd-MM-yyyy-HH-mm-ss") + ".parcial";
            else
                parcialArquivo = "resultados/parciais/" + Utils.nomeArquivo(resultado.id) + ".parcial";
            // The Resultado is serialized first. The file is then reopened as XML, an "outras"
            // element holding the configuration file, order position and count is appended under
            // the root, and the document is saved over the same path.
            Utils.WriteToXmlFile<Resultado>(parcialArquivo, resultado, false);

            //inseri no arquivo salvo informações de ordem e medida sendo executada para decidir por onde deverá ser retomado no caso de um ensaio parcial
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(parcialArquivo);
            // doc.Element expects the root element to be named Resultado; carregaEnsaioParcial
            // reads back with the same /Resultado/outras path.
            System.Xml.Linq.XElement root = doc.Element("Resultado");
            root.Add(new System.Xml.Linq.XElement("outras",
                new System.Xml.Linq.XElement("arquivo", ensaio.arquivo),
                new System.Xml.Linq.XElement("parcialOrdemExecutando", parcialOrdemExecutando),
                new System.Xml.Linq.XElement("parcialMedidasFinalizadas", parcialMedidasFinalizadas)));
            doc.Save(parcialArquivo);
        }

        /// <summary>
        /// Loads the Resultado from parcialArquivo, then reads the order position and the
        /// measurement count that gravaEnsaioParcial appended. The arquivo element is written but
        /// not read here.
        /// </summary>
        public void carregaEnsaioParcial()
        {

            // Creates the folder if it is missing; reading still needs the file itself to exist.
            Directory.CreateDirectory("resultados/parciais");

            resultado = Utils.ReadFromXmlFile<Resultado>(parcialArquivo);

            //recupera dados de execução
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With XmlResolver set to null, the loader does not fetch external entities or DTDs
            // named in the file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(parcialArquivo);
            // Each value is the inner text of the first matching node, converted with ToUInt16. A
            // missing node, or text that is not a number from 0 to 65535, throws.
            parcialOrdemExecutando = Convert.ToUInt16(xmlDoc.SelectNodes("/Resultado/outras/parcialOrdemExecutando")[0].InnerText);
            parcialMedidasFinalizadas = Convert.ToUInt16(xmlDoc.SelectNodes("/Resultado/outras/parcialMedidasFinalizadas")[0].InnerText);

        }

    }
}
