using System;
using System.Drawing;
using System.Windows.Forms;

namespace editor
{
    partial class Form1
    {
        /// <summary>
        /// Cria os controles da janela principal: menu, aba do ensaio, aba de resultados e as abas
        /// de medidas de cada testador (radioButtonTestador_CheckedChanged escolhe quais aparecem).
        /// </summary>
        private void InitializeComponent()
        {
            // Põe o controle no pai com posição, tamanho e texto
            TC Poe<TC>(Control pai, TC c, int x, int y, int w, int h, string texto) where TC : Control
            {
                c.SetBounds(x, y, w, h);
                c.Text = texto;
                pai.Controls.Add(c);
                return c;
            }
            Button Botao(Control pai, string texto, EventHandler clique)
            {
                Button b = new Button();
                b.Text = texto;
                b.AutoSize = true;
                b.Click += clique;
                pai.Controls.Add(b);
                return b;
            }
            DataGridViewTextBoxColumn Txt() => new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn Chk() => new DataGridViewCheckBoxColumn();
            // Aba de medidas: barra de botões no alto e a grade (só leitura, sem ordenação) abaixo
            FlowLayoutPanel Aba(out TabPage aba, string texto, out DataGridView grade, DataGridViewCellEventHandler duplo, string cabecalhos, params DataGridViewColumn[] colunas)
            {
                grade = new DataGridView();
                grade.Dock = DockStyle.Fill;
                grade.AllowUserToAddRows = false;
                grade.AllowUserToDeleteRows = false;
                grade.ReadOnly = true;
                grade.RowHeadersVisible = false;
                grade.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grade.MultiSelect = false;
                grade.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                grade.CellDoubleClick += duplo;
                string[] t = cabecalhos.Split('|');
                for (int i = 0; i < colunas.Length; i++)
                {
                    colunas[i].HeaderText = t[i];
                    colunas[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                grade.Columns.AddRange(colunas);
                aba = new TabPage(texto);
                aba.Controls.Add(grade);
                FlowLayoutPanel barra = new FlowLayoutPanel();
                barra.Dock = DockStyle.Top;
                barra.Height = 34;
                aba.Controls.Add(barra);
                tabControl1.Controls.Add(aba);
                return barra;
            }

            this.SuspendLayout();

            //menu
            menuStrip1 = new MenuStrip();
            arquivoToolStripMenuItem = new ToolStripMenuItem("Arquivo");
            carregarToolStripMenuItem = new ToolStripMenuItem("Abrir...", null, carregarToolStripMenuItem_Click);
            salvarToolStripMenuItem = new ToolStripMenuItem("Salvar", null, salvarToolStripMenuItem_Click);
            salvarToolStripMenuItem.Enabled = false;
            salvarComoToolStripMenuItem = new ToolStripMenuItem("Salvar como...", null, salvarComoToolStripMenuItem_Click);
            arquivoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { carregarToolStripMenuItem, salvarToolStripMenuItem, salvarComoToolStripMenuItem });
            menuStrip1.Items.Add(arquivoToolStripMenuItem);

            tabControl1 = new TabControl();
            tabControl1.Dock = DockStyle.Fill;

            //aba do ensaio: testador, configurações gerais, ordem e dados do equipamento (LGI2000)
            tabOrdem = new TabPage("Ensaio");
            tabControl1.Controls.Add(tabOrdem);
            groupBox5 = Poe(tabOrdem, new GroupBox(), 8, 8, 200, 270, "Testador");
            radioButtonTestadorHGI7000 = Poe(groupBox5, new RadioButton(), 12, 20, 180, 22, "HGI7000");
            radioButtonTestadorHP7100 = Poe(groupBox5, new RadioButton(), 12, 44, 180, 22, "HP7100");
            radioButtonTestadorGBT7200 = Poe(groupBox5, new RadioButton(), 12, 68, 180, 22, "GBT7200");
            radioButtonTestadorLCT7300 = Poe(groupBox5, new RadioButton(), 12, 92, 180, 22, "LCT7300");
            radioButtonTestadorHG371 = Poe(groupBox5, new RadioButton(), 12, 116, 180, 22, "HG371");
            radioButtonTestadorHG371TF371 = Poe(groupBox5, new RadioButton(), 12, 140, 180, 22, "HG371 + TF371");
            radioButtonTestadorHGF148 = Poe(groupBox5, new RadioButton(), 12, 164, 180, 22, "HGF148");
            radioButtonTestadorLGI2000 = Poe(groupBox5, new RadioButton(), 12, 188, 180, 22, "LGI2000");
            radioButtonTestadorLGI3000 = Poe(groupBox5, new RadioButton(), 12, 212, 180, 22, "LGI3000");
            checkBoxModuloIR = Poe(groupBox5, new CheckBox(), 12, 240, 180, 22, "Módulo de isolação (IR)");
            foreach (Control c in groupBox5.Controls)
                if (c is RadioButton r) r.CheckedChanged += new EventHandler(radioButtonTestador_CheckedChanged);
            checkBoxModuloIR.CheckedChanged += new EventHandler(radioButtonTestador_CheckedChanged);

            groupBoxConfigGerais = Poe(tabOrdem, new GroupBox(), 216, 8, 420, 152, "Configurações gerais");
            label12 = Poe(groupBoxConfigGerais, new Label(), 12, 23, 76, 20, "Modelo:");
            textBoxTipo = Poe(groupBoxConfigGerais, new TextBox(), 90, 20, 316, 22, "");
            label34 = Poe(groupBoxConfigGerais, new Label(), 12, 51, 76, 20, "Referência:");
            textBoxReferencia = Poe(groupBoxConfigGerais, new TextBox(), 90, 48, 316, 22, "");
            checkBoxRefazerReprovadas = Poe(groupBoxConfigGerais, new CheckBox(), 12, 76, 390, 22, "Refazer medidas reprovadas");
            checkBoxAbrirIDAuto = Poe(groupBoxConfigGerais, new CheckBox(), 12, 100, 390, 22, "Abrir ID da amostra automaticamente");
            checkBoxScanner = Poe(groupBoxConfigGerais, new CheckBox(), 12, 124, 390, 22, "Leitor de código de barras");

            groupBoxOrdem = Poe(tabOrdem, new GroupBox(), 216, 168, 420, 176, "Ordem dos ensaios");
            labelOrdem1 = Poe(groupBoxOrdem, new Label(), 12, 24, 250, 20, "");
            labelOrdem2 = Poe(groupBoxOrdem, new Label(), 12, 52, 250, 20, "");
            labelOrdem3 = Poe(groupBoxOrdem, new Label(), 12, 80, 250, 20, "");
            labelOrdem4 = Poe(groupBoxOrdem, new Label(), 12, 108, 250, 20, "");
            comboBoxOrdem1 = Poe(groupBoxOrdem, new ComboBox(), 270, 20, 136, 24, "");
            comboBoxOrdem2 = Poe(groupBoxOrdem, new ComboBox(), 270, 48, 136, 24, "");
            comboBoxOrdem3 = Poe(groupBoxOrdem, new ComboBox(), 270, 76, 136, 24, "");
            comboBoxOrdem4 = Poe(groupBoxOrdem, new ComboBox(), 270, 104, 136, 24, "");
            foreach (ComboBox c in new[] { comboBoxOrdem1, comboBoxOrdem2, comboBoxOrdem3, comboBoxOrdem4 })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Items.AddRange(new object[] { "Não realiza", "1°", "2°", "3°", "4°" });
                c.DropDown += new EventHandler(comboBoxOrdem_DropDown);
            }
            comboBoxOrdem1.SelectedIndexChanged += new EventHandler(comboBoxOrdemGB_SelectedIndexChanged);
            comboBoxOrdem2.SelectedIndexChanged += new EventHandler(comboBoxOrdemLC_SelectedIndexChanged);
            comboBoxOrdem3.SelectedIndexChanged += new EventHandler(comboBoxOrdemIR_SelectedIndexChanged);
            comboBoxOrdem4.SelectedIndexChanged += new EventHandler(comboBoxOrdemTF_SelectedIndexChanged);
            buttonAssistente = Poe(groupBoxOrdem, new Button(), 12, 138, 150, 28, "Assistente...");
            buttonAssistente.Click += new EventHandler(buttonAssistente_Click);

            groupBox2 = Poe(tabOrdem, new GroupBox(), 644, 8, 200, 122, "Tipo de parte aplicada");
            radioButtonPA0 = Poe(groupBox2, new RadioButton(), 12, 20, 180, 22, "Nenhuma");
            radioButtonPAB = Poe(groupBox2, new RadioButton(), 12, 44, 180, 22, "B");
            radioButtonPABF = Poe(groupBox2, new RadioButton(), 12, 68, 180, 22, "BF");
            radioButtonPACF = Poe(groupBox2, new RadioButton(), 12, 92, 180, 22, "CF");
            groupBox3 = Poe(tabOrdem, new GroupBox(), 644, 136, 200, 98, "Classe de proteção");
            radioButtonClasseProtI = Poe(groupBox3, new RadioButton(), 12, 20, 180, 22, "Classe I");
            radioButtonClasseProtII = Poe(groupBox3, new RadioButton(), 12, 44, 180, 22, "Classe II");
            radioButtonClasseProtBat = Poe(groupBox3, new RadioButton(), 12, 68, 180, 22, "Bateria");
            groupBox4 = Poe(tabOrdem, new GroupBox(), 644, 240, 200, 98, "Rede elétrica");
            radioButtonRedeEIP = Poe(groupBox4, new RadioButton(), 12, 20, 180, 22, "EIP");
            radioButtonRedeCND = Poe(groupBox4, new RadioButton(), 12, 44, 180, 22, "CND");
            radioButtonRedeCAD = Poe(groupBox4, new RadioButton(), 12, 68, 180, 22, "CAD");

            //aba de resultados
            tabPage3 = new TabPage("Resultados");
            tabControl1.Controls.Add(tabPage3);
            groupBox7 = Poe(tabPage3, new GroupBox(), 8, 8, 560, 190, "Gravação dos resultados");
            radioButtonTXT = Poe(groupBox7, new RadioButton(), 12, 20, 260, 22, "TXT (um arquivo por ensaio)");
            radioButtonPDF = Poe(groupBox7, new RadioButton(), 12, 44, 260, 22, "PDF (um arquivo por ensaio)");
            radioButtonCSV = Poe(groupBox7, new RadioButton(), 12, 68, 260, 22, "CSV (um arquivo por ensaio)");
            radioButtonExcel = Poe(groupBox7, new RadioButton(), 12, 92, 260, 22, "Excel (um arquivo por ensaio)");
            radioButtonTXTUnico = Poe(groupBox7, new RadioButton(), 290, 20, 260, 22, "TXT (arquivo único)");
            radioButtonCSVUnico = Poe(groupBox7, new RadioButton(), 290, 44, 260, 22, "CSV (arquivo único)");
            foreach (Control c in groupBox7.Controls)
                ((RadioButton)c).CheckedChanged += new EventHandler(radioButtons_CheckedChanged);
            label23 = Poe(groupBox7, new Label(), 12, 127, 76, 20, "Diretório:");
            textDiretorioResultados = Poe(groupBox7, new TextBox(), 90, 124, 380, 22, "");
            btnProcurarDiretorio = Poe(groupBox7, new Button(), 476, 123, 72, 25, "Procurar");
            btnProcurarDiretorio.Click += new EventHandler(btnProcurarDiretorio_Click);
            label24 = Poe(groupBox7, new Label(), 12, 157, 76, 20, "Arquivo:");
            textArquivoResultados = Poe(groupBox7, new TextBox(), 90, 154, 380, 22, "");
            btnProcurarArquivo = Poe(groupBox7, new Button(), 476, 153, 72, 25, "Procurar");
            btnProcurarArquivo.Click += new EventHandler(btnProcurarArquivo_Click);

            groupBox9 = Poe(tabPage3, new GroupBox(), 576, 8, 300, 76, "Nome do arquivo de resultados");
            checkBoxTipoNome = Poe(groupBox9, new CheckBox(), 12, 20, 280, 22, "Incluir o modelo");
            checkBoxDataHoraNome = Poe(groupBox9, new CheckBox(), 12, 44, 280, 22, "Incluir data e hora");

            groupBox8 = Poe(tabPage3, new GroupBox(), 8, 206, 400, 122, "Opções do PDF");
            checkBoxMostraConfig = Poe(groupBox8, new CheckBox(), 12, 20, 380, 22, "Mostrar a configuração do ensaio");
            checkBoxPDFMostraInstru = Poe(groupBox8, new CheckBox(), 12, 44, 380, 22, "Mostrar as instruções");
            checkBoxPDFResponsavel = Poe(groupBox8, new CheckBox(), 12, 68, 380, 22, "Mostrar o responsável");
            checkBoxPDFImprime = Poe(groupBox8, new CheckBox(), 12, 92, 380, 22, "Imprimir");

            groupBox6 = Poe(tabPage3, new GroupBox(), 416, 206, 460, 122, "Opções do Excel");
            label2 = Poe(groupBox6, new Label(), 12, 23, 76, 20, "Modelo:");
            textBoxModeloExcel = Poe(groupBox6, new TextBox(), 90, 20, 280, 22, "");
            buttonModeloExcel = Poe(groupBox6, new Button(), 376, 19, 72, 25, "Procurar");
            buttonModeloExcel.Click += new EventHandler(buttonModeloExcel_Click);
            checkBoxExcelAbre = Poe(groupBox6, new CheckBox(), 12, 46, 200, 22, "Abrir a planilha");
            checkBoxExcelAbre.CheckedChanged += new EventHandler(checkBoxExcelAbre_CheckedChanged);
            checkBoxExcelConvertePDF = Poe(groupBox6, new CheckBox(), 220, 46, 220, 22, "Converter para PDF");
            checkBoxExcelConvertePDF.CheckedChanged += new EventHandler(checkBoxExcelConvertePDF_CheckedChanged);
            label3 = Poe(groupBox6, new Label(), 12, 83, 76, 20, "Imprimir:");
            comboBoxExcelImprimir = Poe(groupBox6, new ComboBox(), 90, 80, 280, 24, "");
            comboBoxExcelImprimir.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxExcelImprimir.Items.Add("Não imprime");

            //abas de medidas do LGI2000/LGI3000
            FlowLayoutPanel barra;
            barra = Aba(out tabLGI2000GB, "GB - Aterramento", out dataGridGB, dataGridGB_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|R mínima (mΩ)|R máxima (mΩ)|Instrução",
                colMedidaGBT = Txt(), colInicioGBT = Chk(), Tempo = Txt(), Rmin = Txt(), Rmax = Txt(), colInstrucaoGBT = Txt());
            buttonNovaMedidaGB = Botao(barra, "Nova medida", buttonNovaMedidaGB_Click);
            buttonAcimaGB = Botao(barra, "Acima", buttonAcimaGB_Click);
            buttonAbaixoGB = Botao(barra, "Abaixo", buttonAbaixoGB_Click);

            barra = Aba(out tabLGI2000LC, "LC - Corrente de fuga", out dataGridLC, dataGridLC_CellDoubleClick,
                "Medida|Início auto|Método|Local|Tempo 1 (s)|Tempo 2 (s)|I mínima (µA)|I máxima (µA)|Instrução",
                Medida = Txt(), Inicio = Chk(), Metodo = Txt(), Local = Txt(), Tempo1 = Txt(), Tempo2 = Txt(), Imin = Txt(), Imax = Txt(), Instrução = Txt());
            buttonNovaMedidaLC = Botao(barra, "Nova medida", buttonNovaMedidaLC_Click);
            buttonAcimaLC = Botao(barra, "Acima", buttonAcimaLC_Click);
            buttonAbaixoLC = Botao(barra, "Abaixo", buttonAbaixoLC_Click);

            barra = Aba(out tabLGI2000IR, "IR - Isolação", out dataGridIR, dataGridIR_CellDoubleClick,
                "Medida|Início auto|Tipo|Tempo (s)|R mínima|R máxima|Instrução",
                dataGridViewTextBoxColumn1 = Txt(), dataGridViewCheckBoxColumn1 = Chk(), TipoIR = Txt(), TempoIR = Txt(), RminIR = Txt(), RmaxIR = Txt(), dataGridViewTextBoxColumn2 = Txt());
            buttonNovaMedidaIR = Botao(barra, "Nova medida", buttonNovaMedidaIR_Click);
            buttonAcimaIR = Botao(barra, "Acima", buttonAcimaIR_Click);
            buttonAbaixoIR = Botao(barra, "Abaixo", buttonAbaixoIR_Click);

            barra = Aba(out tabLGI2000TF, "TF - Teste funcional", out dataGridTF, dataGridTF_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Limite tensão (V)|Limite potência (VA)|Tensão mínima (V)|Tensão máxima (V)|Potência mínima (VA)|Potência máxima (VA)|Instrução",
                dataGridViewTextBoxColumn3 = Txt(), dataGridViewCheckBoxColumn2 = Chk(), dataGridViewTextBoxColumn5 = Txt(), Column1 = Txt(), Column2 = Txt(),
                dataGridViewTextBoxColumn7 = Txt(), dataGridViewTextBoxColumn6 = Txt(), Column4 = Txt(), Column3 = Txt(), dataGridViewTextBoxColumn8 = Txt());
            buttonNovaMedidaTF = Botao(barra, "Nova medida", buttonNovaMedidaTF_Click);
            buttonAcimaTF = Botao(barra, "Acima", buttonAcimaTF_Click);
            buttonAbaixoTF = Botao(barra, "Abaixo", buttonAbaixoTF_Click);
            radioButtonTFPotencia = Poe(barra, new RadioButton(), 0, 0, 180, 24, "Controle por potência");
            radioButtonTFCorrente = Poe(barra, new RadioButton(), 0, 0, 180, 24, "Controle por corrente");
            radioButtonTFPotencia.Checked = true;
            radioButtonTFPotencia.CheckedChanged += new EventHandler(radioButtonTFPotencia_Corrente_CheckedChanged);
            radioButtonTFCorrente.CheckedChanged += new EventHandler(radioButtonTFPotencia_Corrente_CheckedChanged);

            //abas de medidas do HGI7000 (HP7100, GBT7200, LCT7300)
            barra = Aba(out tabPageHGI7000HP, "HP - Rigidez dielétrica", out dataGridHGI7000HP, dataGridHGI7000HP_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Tensão (V)|Tensão inicial (V)|Tensão final (V)|Tempo subida (s)|Tempo descida (s)|I mínima (mA)|I máxima (mA)|Frequência (Hz)|Instrução",
                dataGridViewTextBoxColumn4 = Txt(), dataGridViewCheckBoxColumn3 = Chk(), dataGridViewTextBoxColumn12 = Txt(), dataGridViewTextBoxColumn9 = Txt(),
                dataGridViewTextBoxColumn10 = Txt(), dataGridViewTextBoxColumn11 = Txt(), dataGridViewTextBoxColumn13 = Txt(), dataGridViewTextBoxColumn14 = Txt(),
                Column5 = Txt(), Column6 = Txt(), Column7 = Txt(), dataGridViewTextBoxColumn15 = Txt());
            buttonHGI7000HPNova = Botao(barra, "Nova medida", buttonHGI7000HPNova_Click);
            buttonHGI7000HPAcima = Botao(barra, "Acima", buttonHGI7000HPAcima_Click);
            buttonHGI7000HPAbaixo = Botao(barra, "Abaixo", buttonHGI7000HPAbaixo_Click);

            barra = Aba(out tabPageHGI7000GB, "GB - Aterramento", out dataGridHGI7000GB, dataGridHGI7000GB_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Corrente (A)|R mínima (mΩ)|R máxima (mΩ)|Frequência (Hz)|Instrução",
                dataGridViewTextBoxColumn16 = Txt(), dataGridViewCheckBoxColumn4 = Chk(), dataGridViewTextBoxColumn18 = Txt(), dataGridViewTextBoxColumn17 = Txt(),
                dataGridViewTextBoxColumn20 = Txt(), dataGridViewTextBoxColumn19 = Txt(), dataGridViewTextBoxColumn21 = Txt(), dataGridViewTextBoxColumn22 = Txt());
            buttonHGI7000GBNova = Botao(barra, "Nova medida", buttonHGI7000GBNova_Click);
            buttonHGI7000GBAcima = Botao(barra, "Acima", buttonHGI7000GBAcima_Click);
            buttonHGI7000GBAbaixo = Botao(barra, "Abaixo", buttonHGI7000GBAbaixo_Click);

            barra = Aba(out tabPageHGI7000LC, "LC - Corrente de fuga", out dataGridHGI7000LC, dataGridHGI7000LC_CellDoubleClick,
                "Medida|Início auto|S1|S5|S7|S9|S10|S12|S13|DMT1|DMT2|Tempo 1 (s)|Tempo 2 (s)|CA mínima (µA)|CA máxima (µA)|CC mínima (µA)|CC máxima (µA)|Instrução",
                dataGridViewTextBoxColumn23 = Txt(), dataGridViewCheckBoxColumn5 = Chk(), dataGridViewTextBoxColumn24 = Txt(), dataGridViewTextBoxColumn25 = Txt(),
                dataGridViewTextBoxColumn26 = Txt(), dataGridViewTextBoxColumn27 = Txt(), dataGridViewTextBoxColumn28 = Txt(), dataGridViewTextBoxColumn29 = Txt(),
                Column8 = Txt(), Column13 = Txt(), Column14 = Txt(), Column9 = Txt(), Column10 = Txt(), Column27 = Txt(), Column11 = Txt(), Column28 = Txt(), Column12 = Txt(),
                dataGridViewTextBoxColumn30 = Txt());
            buttonHGI7000LCNova = Botao(barra, "Nova medida", buttonHGI7000LCNova_Click);
            buttonHGI7000LCAcima = Botao(barra, "Acima", buttonHGI7000LCAcima_Click);
            buttonHGI7000LCAbaixo = Botao(barra, "Abaixo", buttonHGI7000LCAbaixo_Click);
            buttonClonarMedida = Botao(barra, "Clonar medida", buttonClonarMedida_Click);
            buttonClonarGrupo = Botao(barra, "Clonar grupo...", buttonClonar_Click);
            checkBoxModTrif = Poe(barra, new CheckBox(), 0, 0, 90, 24, "Trifásico");
            checkBoxModTrif.CheckedChanged += new EventHandler(checkBoxModTrif_CheckedChanged);
            label13 = Poe(barra, new Label(), 0, 0, 130, 24, "Alimentação mín. (V)");
            label13.TextAlign = ContentAlignment.MiddleRight;
            numericHGI7000LCAlimMin = Poe(barra, new NumericUpDown(), 0, 0, 60, 24, "");
            label14 = Poe(barra, new Label(), 0, 0, 80, 24, "máx. (V)");
            label14.TextAlign = ContentAlignment.MiddleRight;
            numericHGI7000LCAlimMax = Poe(barra, new NumericUpDown(), 0, 0, 60, 24, "");
            numericHGI7000LCAlimMin.Maximum = numericHGI7000LCAlimMax.Maximum = 300;
            numericHGI7000LCAlimMin.Value = 90;
            numericHGI7000LCAlimMax.Value = 250;

            barra = Aba(out tabPageHGI7000IR, "IR - Isolação", out dataGridHGI7000IR, dataGridHGI7000IR_CellDoubleClick,
                "Medida|Início auto|Tensão (V)|Tempo (s)|R mínima (MΩ)|R máxima (MΩ)|Instrução",
                dataGridViewTextBoxColumn47 = Txt(), dataGridViewCheckBoxColumn9 = Chk(), dataGridViewTextBoxColumn48 = Txt(), dataGridViewTextBoxColumn50 = Txt(),
                dataGridViewTextBoxColumn51 = Txt(), dataGridViewTextBoxColumn52 = Txt(), dataGridViewTextBoxColumn53 = Txt());
            buttonNovaMedidaHGI7000IR = Botao(barra, "Nova medida", buttonNovaMedidaHGI7000IR_Click);
            buttonAcimaHGI7000IR = Botao(barra, "Acima", buttonAcimaHGI7000IR_Click);
            buttonAbaixoHGI7000IR = Botao(barra, "Abaixo", buttonAbaixoHGI7000IR_Click);

            //abas de medidas do HG371 (HG371TF371, HGF148)
            barra = Aba(out tabPageHG371HP, "HP - Tensão suportável", out dataGridHG371HP, dataGridHG371HP_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Tensão mínima (V)|Tensão máxima (V)|I mínima (mA)|I máxima (mA)|Instrução",
                dataGridViewTextBoxColumn31 = Txt(), dataGridViewCheckBoxColumn6 = Chk(), dataGridViewTextBoxColumn35 = Txt(), dataGridViewTextBoxColumn33 = Txt(),
                dataGridViewTextBoxColumn34 = Txt(), dataGridViewTextBoxColumn39 = Txt(), dataGridViewTextBoxColumn38 = Txt(), dataGridViewTextBoxColumn41 = Txt());
            buttonHG371HPNova = Botao(barra, "Nova medida", buttonHG371HPNova_Click);
            buttonHG371HPAcima = Botao(barra, "Acima", buttonHG371HPAcima_Click);
            buttonHG371HPAbaixo = Botao(barra, "Abaixo", buttonHG371HPAbaixo_Click);

            barra = Aba(out tabPageHG371GB, "GB - Continuidade de aterramento", out dataGridHG371GB, dataGridHG371GB_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Corrente (A)|R mínima (mΩ)|R máxima (mΩ)|Instrução",
                dataGridViewTextBoxColumn32 = Txt(), dataGridViewCheckBoxColumn7 = Chk(), dataGridViewTextBoxColumn37 = Txt(), dataGridViewTextBoxColumn36 = Txt(),
                dataGridViewTextBoxColumn42 = Txt(), dataGridViewTextBoxColumn40 = Txt(), dataGridViewTextBoxColumn44 = Txt());
            buttonHG371GBNova = Botao(barra, "Nova medida", buttonHG371GBNova_Click);
            buttonHG371GBAcima = Botao(barra, "Acima", buttonHG371GBAcima_Click);
            buttonHG371GBAbaixo = Botao(barra, "Abaixo", buttonHG371GBAbaixo_Click);

            barra = Aba(out tabPageHG371TF, "TF - Teste funcional", out dataGridHG371TF, dataGridHG371TF_CellDoubleClick,
                "Medida|Início auto|Tempo (s)|Tomada (V)|Limite tensão (V)|Limite corrente (A)|Tensão mínima (V)|Tensão máxima (V)|Corrente mínima (A)|Corrente máxima (A)|"
                + "Pot. aparente mínima (VA)|Pot. aparente máxima (VA)|Pot. ativa mínima (W)|Pot. ativa máxima (W)|FP mínimo|FP máximo|Instrução",
                dataGridViewTextBoxColumn43 = Txt(), dataGridViewCheckBoxColumn8 = Chk(), dataGridViewTextBoxColumn46 = Txt(), Column15 = Txt(), Column16 = Txt(), Column17 = Txt(),
                dataGridViewTextBoxColumn45 = Txt(), Column18 = Txt(), Column19 = Txt(), Column20 = Txt(), Column21 = Txt(), Column22 = Txt(), Column23 = Txt(), Column24 = Txt(),
                Column25 = Txt(), Column26 = Txt(), dataGridViewTextBoxColumn49 = Txt());
            buttonHG371TFNova = Botao(barra, "Nova medida", buttonHG371TFNova_Click);
            buttonHG371TFAcima = Botao(barra, "Acima", buttonHG371TFAcima_Click);
            buttonHG371TFAbaixo = Botao(barra, "Abaixo", buttonHG371TFAbaixo_Click);

            //janela
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(tabControl1);
            this.Controls.Add(menuStrip1);
            this.MainMenuStrip = menuStrip1;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Editor";
            this.FormClosing += new FormClosingEventHandler(OnProcessExit);

            // Marcado depois de ligado o manipulador, que habilita os campos do formato escolhido
            radioButtonTXT.Checked = true;

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
