/*
 * Loads a test configuration from an XML file into the form's controls and writes those controls
 * back to an XML file. carregarArquivoXML reads the whole file into an XmlDocument, finds each
 * value by an XPath under /configEnsaio, sets the tester radio buttons and general options, and
 * then hands the result options and the selected tester's sections to helper readers before
 * refreshing the matching grids. salvaEnsaioXML makes one forward pass with an XmlWriter: first
 * the geral block, then the sections that the checked tester button selects, then the result
 * options. The tester code chooses which sections are read or written, and checkBoxModuloIR adds
 * the IR section for HGI7000 and HP7100, so that checkbox must be set before the section branch
 * runs. Both methods catch every exception and report it in a message box. Loading sets
 * nomeArquivoEditado and saving sets nomeArquivoSalvo, each only when the whole operation
 * succeeds.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using System.Xml;
using CONTROLADOR;

#endregion

namespace editor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Path of the last file that carregarArquivoXML read through to the end. It is assigned
        /// only after every element and section has been read, so a failed load keeps the earlier
        /// path. It is never changed by a save.
        /// </summary>
        private String nomeArquivoEditado;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem carregarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarComoToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox checkBoxPDFImprime;
        private System.Windows.Forms.CheckBox checkBoxPDFMostraInstru;
        private System.Windows.Forms.CheckBox checkBoxMostraConfig;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButtonCSVUnico;
        private System.Windows.Forms.RadioButton radioButtonCSV;
        public System.Windows.Forms.TextBox textArquivoResultados;
        private System.Windows.Forms.RadioButton radioButtonPDF;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.RadioButton radioButtonTXTUnico;
        private System.Windows.Forms.Button btnProcurarArquivo;
        public System.Windows.Forms.TextBox textDiretorioResultados;
        private System.Windows.Forms.RadioButton radioButtonTXT;
        private System.Windows.Forms.Button btnProcurarDiretorio;
        private System.Windows.Forms.TabPage tabLGI2000TF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonTFPotencia;
        private System.Windows.Forms.RadioButton radioButtonTFCorrente;
        private System.Windows.Forms.Button buttonAbaixoTF;
        private System.Windows.Forms.Button buttonAcimaTF;
        private System.Windows.Forms.Button buttonNovaMedidaTF;
        public System.Windows.Forms.DataGridView dataGridTF;
        private System.Windows.Forms.TabPage tabLGI2000IR;
        private System.Windows.Forms.Button buttonAbaixoIR;
        private System.Windows.Forms.Button buttonAcimaIR;
        private System.Windows.Forms.Button buttonNovaMedidaIR;
        public System.Windows.Forms.DataGridView dataGridIR;
        private System.Windows.Forms.TabPage tabLGI2000LC;
        private System.Windows.Forms.Button buttonAbaixoLC;
        private System.Windows.Forms.Button buttonAcimaLC;
        private System.Windows.Forms.Button buttonNovaMedidaLC;
        private System.Windows.Forms.DataGridView dataGridLC;
        private System.Windows.Forms.TabPage tabLGI2000GB;
        private System.Windows.Forms.Button buttonAbaixoGB;
        private System.Windows.Forms.Button buttonAcimaGB;
        private System.Windows.Forms.Button buttonNovaMedidaGB;
        public System.Windows.Forms.DataGridView dataGridGB;
        private System.Windows.Forms.TabPage tabOrdem;
        private System.Windows.Forms.GroupBox groupBoxOrdem;
        public System.Windows.Forms.ComboBox comboBoxOrdem4;
        public System.Windows.Forms.ComboBox comboBoxOrdem3;
        public System.Windows.Forms.ComboBox comboBoxOrdem2;
        public System.Windows.Forms.ComboBox comboBoxOrdem1;
        private System.Windows.Forms.Label labelOrdem4;
        private System.Windows.Forms.Label labelOrdem3;
        private System.Windows.Forms.Label labelOrdem2;
        private System.Windows.Forms.Label labelOrdem1;
        private System.Windows.Forms.Button buttonAssistente;
        private System.Windows.Forms.GroupBox groupBoxConfigGerais;
        private System.Windows.Forms.CheckBox checkBoxAbrirIDAuto;
        private System.Windows.Forms.CheckBox checkBoxRefazerReprovadas;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.RadioButton radioButtonRedeCAD;
        public System.Windows.Forms.RadioButton radioButtonRedeCND;
        public System.Windows.Forms.RadioButton radioButtonRedeEIP;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Filled from the optional referencia element. A file without that element clears the box
        /// rather than leaving the old text.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxReferencia;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton radioButtonClasseProtBat;
        public System.Windows.Forms.RadioButton radioButtonClasseProtII;
        public System.Windows.Forms.RadioButton radioButtonClasseProtI;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radioButtonPACF;
        public System.Windows.Forms.RadioButton radioButtonPABF;
        public System.Windows.Forms.RadioButton radioButtonPAB;
        /// <summary>
        /// PA0 is the fallback in both directions: save writes "0" when B, BF and CF are all
        /// unchecked, and load checks PA0 for any tipoPA text that is not exactly B, BF or CF.
        /// </summary>
        public System.Windows.Forms.RadioButton radioButtonPA0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Filled from the modelo element, which must be present. With no such node, the [0] index
        /// on the empty XmlNodeList gives null, reading InnerText throws, and the load stops in the
        /// catch block.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxTipo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageHGI7000HP;
        private System.Windows.Forms.Button buttonHGI7000HPAbaixo;
        private System.Windows.Forms.Button buttonHGI7000HPAcima;
        private System.Windows.Forms.Button buttonHGI7000HPNova;
        private System.Windows.Forms.DataGridView dataGridHGI7000HP;
        private System.Windows.Forms.TabPage tabPageHGI7000GB;
        private System.Windows.Forms.Button buttonHGI7000GBAbaixo;
        private System.Windows.Forms.Button buttonHGI7000GBAcima;
        private System.Windows.Forms.Button buttonHGI7000GBNova;
        public System.Windows.Forms.DataGridView dataGridHGI7000GB;
        private System.Windows.Forms.TabPage tabPageHGI7000LC;
        private System.Windows.Forms.Button buttonHGI7000LCAbaixo;
        private System.Windows.Forms.Button buttonHGI7000LCAcima;
        private System.Windows.Forms.Button buttonHGI7000LCNova;
        private System.Windows.Forms.DataGridView dataGridHGI7000LC;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// The tester buttons choose which sections salvaEnsaioXML writes. The same choice, decoded
        /// from the testador code, decides which sections carregarArquivoXML reads. The HGF148 and
        /// HG371TF371 buttons lead to the same three sections.
        /// </summary>
        public System.Windows.Forms.RadioButton radioButtonTestadorLGI2000;
        private System.Windows.Forms.RadioButton radioButtonTestadorHG371TF371;
        private System.Windows.Forms.RadioButton radioButtonTestadorHG371;
        private System.Windows.Forms.RadioButton radioButtonTestadorLCT7300;
        private System.Windows.Forms.RadioButton radioButtonTestadorGBT7200;
        private System.Windows.Forms.RadioButton radioButtonTestadorHP7100;
        private System.Windows.Forms.RadioButton radioButtonTestadorHGI7000;
        private System.Windows.Forms.TabPage tabPageHG371HP;
        private System.Windows.Forms.Button buttonHG371HPAbaixo;
        private System.Windows.Forms.Button buttonHG371HPAcima;
        private System.Windows.Forms.Button buttonHG371HPNova;
        private System.Windows.Forms.DataGridView dataGridHG371HP;
        private System.Windows.Forms.TabPage tabPageHG371GB;
        private System.Windows.Forms.TabPage tabPageHG371TF;
        private System.Windows.Forms.Button buttonHG371GBAbaixo;
        private System.Windows.Forms.Button buttonHG371GBAcima;
        private System.Windows.Forms.Button buttonHG371GBNova;
        public System.Windows.Forms.DataGridView dataGridHG371GB;
        private System.Windows.Forms.Button buttonHG371TFAbaixo;
        private System.Windows.Forms.Button buttonHG371TFAcima;
        private System.Windows.Forms.Button buttonHG371TFNova;
        public System.Windows.Forms.DataGridView dataGridHG371TF;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericHGI7000LCAlimMax;
        private System.Windows.Forms.NumericUpDown numericHGI7000LCAlimMin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButtonExcel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxModeloExcel;
        private System.Windows.Forms.Button buttonModeloExcel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox checkBoxExcelConvertePDF;
        private System.Windows.Forms.CheckBox checkBoxExcelAbre;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMedidaGBT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colInicioGBT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tempo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rmin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rmax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstrucaoGBT;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipoIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn TempoIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn RminIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn RmaxIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Medida;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Inicio;
        private System.Windows.Forms.DataGridViewTextBoxColumn Metodo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Local;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tempo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tempo2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Imin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Imax;
        private System.Windows.Forms.DataGridViewTextBoxColumn Instrução;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column28;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private System.Windows.Forms.CheckBox checkBoxPDFResponsavel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.ComboBox comboBoxExcelImprimir;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn49;
        private System.Windows.Forms.Button buttonClonarGrupo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHGI7000LC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPaneHGI7000GB;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TabPage tabPageHGI7000IR;
        private System.Windows.Forms.Button buttonAbaixoHGI7000IR;
        private System.Windows.Forms.Button buttonAcimaHGI7000IR;
        private System.Windows.Forms.Button buttonNovaMedidaHGI7000IR;
        public System.Windows.Forms.DataGridView dataGridHGI7000IR;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn50;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn51;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn52;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn53;
        /// <summary>
        /// Written to hgiIR on every save but read back only for HP7100 and HGI7000. For any other
        /// tester it keeps whatever state it had before the load.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxModuloIR;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox checkBoxDataHoraNome;
        private System.Windows.Forms.CheckBox checkBoxTipoNome;
        private System.Windows.Forms.Button buttonClonarMedida;
        /// <summary>
        /// Unlike refazReprovadas and abrirIDAuto, the scanner flag is read through
        /// Utils.XMLextraiBool with false passed as the last argument, not by indexing a node list
        /// directly.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBoxScanner;
        private System.Windows.Forms.CheckBox checkBoxModTrif;
        private System.Windows.Forms.RadioButton radioButtonTestadorHGF148;
        /// <summary>
        /// Fallback tester button: save writes the LGI3000 code when no other tester button is
        /// checked. Load checks this button for any code that does not match the listed testers.
        /// </summary>
        public System.Windows.Forms.RadioButton radioButtonTestadorLGI3000;
        /// <summary>
        /// Path of the last file that salvaEnsaioXML wrote. It is assigned only after every
        /// element, the end of the document and nothing else has been written without an exception.
        /// It is separate from nomeArquivoEditado, so saving does not change the window title or
        /// the path recorded by a load.
        /// </summary>
        private String nomeArquivoSalvo;

        //funções visuais
        private void carregarArquivoXML(String nome)
        {
            // Every step below runs inside this one try: an unreadable file, a missing required
            // element, an unparseable value or an exception from any section reader goes to the
            // single catch block. Controls already set before the failure keep the values read so
            // far.
            try
            {
                //carrega arquivo
                XmlDocument doc = new XmlDocument();
                // Loads the whole file into memory, so the XPath lookups below can read the
                // elements in any order, regardless of the order in which salvaEnsaioXML wrote
                // them.
                doc.Load(nome);

                //testador
                Byte testador = Convert.ToByte(doc.SelectNodes("/configEnsaio/geral/testador")[0].InnerText);
                // The testador element holds the decimal tester code: HGI7000 is saved as "104",
                // which Convert.ToByte on the line above parses back. Text that is not a number
                // from 0 to 255 throws and aborts the load. Any code not listed here falls through
                // to LGI3000, including the code that salvaEnsaioXML writes for it.
                if (testador == Testador.HGI7000) radioButtonTestadorHGI7000.Checked = true;
                else if (testador == Testador.HP7100) radioButtonTestadorHP7100.Checked = true;
                else if (testador == Testador.GBT7200) radioButtonTestadorGBT7200.Checked = true;
                else if (testador == Testador.LCT7300) radioButtonTestadorLCT7300.Checked = true;
                else if (testador == Testador.HG371) radioButtonTestadorHG371.Checked = true;
                else if (testador == Testador.HG371TF371) radioButtonTestadorHG371TF371.Checked = true;
                else if (testador == Testador.LGI2000) radioButtonTestadorLGI2000.Checked = true;
                else if (testador == Testador.HGF148) radioButtonTestadorHGF148.Checked = true;
                else radioButtonTestadorLGI3000.Checked = true;

                // This has to run before the section branch below, because the HGI7000 and HP7100
                // branches test checkBoxModuloIR to decide whether to read the IR section. For any
                // other tester, the checkbox is not touched here.
                if (testador == Testador.HP7100 || testador == Testador.HGI7000)
                    checkBoxModuloIR.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/geral/hgiIR", 0, false);

                //tipo
                textBoxTipo.Text = doc.SelectNodes("/configEnsaio/geral/modelo")[0].InnerText;
                //referencia
                var refNode = doc.SelectNodes("/configEnsaio/geral/referencia");
                // The referencia element is optional, unlike modelo, refazReprovadas and
                // abrirIDAuto, which must be present. For example, a file written before
                // referencia was saved loads with an empty reference box instead of failing.
                if (refNode.Count > 0) textBoxReferencia.Text = refNode[0].InnerText;
                else textBoxReferencia.Text = "";
                //refazer ensaios reprovados
                checkBoxRefazerReprovadas.Checked = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/geral/refazReprovadas")[0].InnerText);
                //abrir ID da amostra automaticamente
                checkBoxAbrirIDAuto.Checked = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/geral/abrirIDAuto")[0].InnerText);
                //scanner de código de barras
                checkBoxScanner.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/geral/scanner", 0, false);

                //resultados
                carregaResultadosXML(doc);
                
                // Only LGI2000 and LGI3000 files are read for PA type, protection
                // class and network, although every save writes all three elements.
                if (testador == Testador.LGI2000 || testador == Testador.LGI3000)
                {
                    //tipo de PA
                    String tipo = doc.SelectNodes("/configEnsaio/geral/tipoPA")[0].InnerText;
                    // The comparison is exact and case-sensitive, so a value of "bf" or "B "
                    // matches none of the branches and selects PA0. This differs from protection
                    // class and network, where an unmatched value leaves no button checked.
                    if (tipo == "B") radioButtonPAB.Checked = true;
                    else if (tipo == "BF") radioButtonPABF.Checked = true;
                    else if (tipo == "CF") radioButtonPACF.Checked = true;
                    else radioButtonPA0.Checked = true;
                    //classe de protecao
                    tipo = doc.SelectNodes("/configEnsaio/geral/ClasseProt")[0].InnerText;
                    // A value that matches none of these strings, such as the "0" written when no
                    // class is chosen, leaves no button checked. The network value below follows
                    // the same rule.
                    if (tipo == "I") radioButtonClasseProtI.Checked = true;
                    else if (tipo == "II") radioButtonClasseProtII.Checked = true;
                    else if (tipo == "BAT") radioButtonClasseProtBat.Checked = true;
                    else radioButtonClasseProtI.Checked = radioButtonClasseProtII.Checked = radioButtonClasseProtBat.Checked = false;
                    //rede
                    tipo = doc.SelectNodes("/configEnsaio/geral/Rede")[0].InnerText;
                    if (tipo == "EIP") radioButtonRedeEIP.Checked = true;
                    else if (tipo == "CND") radioButtonRedeCND.Checked = true;
                    else if (tipo == "CAD") radioButtonRedeCAD.Checked = true;
                    else radioButtonRedeEIP.Checked = radioButtonRedeCND.Checked = radioButtonRedeCAD.Checked = false;
                }

                //configuracoes para HGI7000
                if (testador == Testador.HGI7000)
                {
                    // Each section is read first and its grid refreshed afterwards. The three
                    // HGI7000 sections are always read, mirroring the save path, which always
                    // writes them for this tester.
                    carregaHGI7000HPXML(doc);
                    carregaHGI7000GBXML(doc);
                    carregaHGI7000LCXML(doc);

                    atualizaDataGridHGI7000HP();
                    atualizaDataGridHGI7000GB();
                    atualizaDataGridHGI7000LC();

                    // The IR section is read only when hgiIR, loaded above, was true. Save writes
                    // salvaHGI7000IRXML under the same condition, so a file saved without the IR
                    // module has no IR section to read.
                    if (checkBoxModuloIR.Checked)
                    {
                        carregaHGI7000IRXML(doc);
                        atualizaDataGridHGI7000IR();
                    }
                }
                //configuracoes para HP7100
                else if (testador == Testador.HP7100)
                {
                    // HP7100 reuses the HGI7000 HP reader and grid. Only that section, plus the
                    // optional IR section, is read, matching what the save path writes for this
                    // tester.
                    carregaHGI7000HPXML(doc);
                    atualizaDataGridHGI7000HP();

                    if (checkBoxModuloIR.Checked)
                    {
                        carregaHGI7000IRXML(doc);
                        atualizaDataGridHGI7000IR();
                    }
                }
                //configuracoes para GBT7200
                else if (testador == Testador.GBT7200)
                {
                    // GBT7200 reuses the HGI7000 GB reader and grid, and no other tester section
                    // is read.
                    carregaHGI7000GBXML(doc);
                    atualizaDataGridHGI7000GB();
                }
                //configuracoes para LCT7300
                else if (testador == Testador.LCT7300)
                {
                    // LCT7300 reuses the HGI7000 LC reader and grid, and no other tester section
                    // is read.
                    carregaHGI7000LCXML(doc);
                    atualizaDataGridHGI7000LC();
                }
                //configuracoes para HG371
                else if (testador == Testador.HG371)
                {
                    // HG371 reads only the HP and GB sections. The TF section is read only in the
                    // HG371TF371/HGF148 branch below.
                    carregaHG371HPXML(doc);
                    carregaHG371GBXML(doc);

                    atualizaDataGridHG371HP();
                    atualizaDataGridHG371GB();
                }
                //configuracoes para HG371TF371
                else if (testador == Testador.HG371TF371 || testador == Testador.HGF148)
                {
                    // HGF148 shares this branch with HG371TF371, so both read the same three
                    // sections. Only the tester radio button checked earlier tells them apart.
                    carregaHG371HPXML(doc);
                    carregaHG371GBXML(doc);
                    carregaHG371TFXML(doc);

                    atualizaDataGridHG371HP();
                    atualizaDataGridHG371GB();
                    atualizaDataGridHG371TF();
                }
                else
                {
                    // Runs for LGI2000, LGI3000 and any unlisted tester code. The order here is
                    // GB, LC, IR, TF, while save writes GB, LC, TF, IR. This works because the
                    // document is already fully loaded and each reader can look up its own
                    // section.
                    carregaLGI2000GBXML(doc);
                    carregaLGI2000LCXML(doc);
                    carregaLGI2000IRXML(doc);
                    carregaLGI2000TFXML(doc);

                    atualizaDataGridGB();
                    atualizaDataGridLC();
                    atualizaDataGridIR();
                    atualizaDataGridTF();
                }

                //atualiza interface
                salvarToolStripMenuItem.Enabled = true;
                // Reached only when every read above succeeded. This is where a load is treated as
                // finished: saving is enabled and the path is recorded.
                nomeArquivoEditado = nome;
                // The title shows the full path that was passed in, exactly as given.
                this.Text = "Editor - " + nome;
            }
            catch (Exception)
            {
                // The exception is swallowed after this message, so a caller cannot tell a failed
                // load from a successful one. The form keeps the partly updated controls and the
                // previous nomeArquivoEditado.
                MessageBox.Show("Não foi possível ler o arquivo: " + nome, "Erro de leitura", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the whole form to one XML file: the geral block, then the sections of the
        /// selected tester, then the result options. The tester is stored as its decimal code, for
        /// example HGI7000 becomes "104". When no listed tester button is checked, LGI3000's code
        /// is written, the code that carregarArquivoXML maps to LGI3000. XmlWriter is forward-only,
        /// so the order of the calls below is the order of elements in the file. Loading does not
        /// depend on that order.
        /// </summary>
        private void salvaEnsaioXML(String nome)
        {
            // A single try covers opening the file, every element write and the audit log call.
            // Any failure in these ends up in the two message boxes below.
            try
            {
                // XmlWriter.Create with a path creates the file or overwrites an existing one. The
                // using block disposes the writer, which flushes the output and closes the file,
                // even when an exception leaves the block.
                using (XmlWriter writer = XmlWriter.Create(nome))
                {
                    // The root element name must stay configEnsaio, because every XPath in
                    // carregarArquivoXML starts with /configEnsaio.
                    writer.WriteStartDocument();
                    writer.WriteStartElement("configEnsaio");

                    //configuracoes da amostra a ser ensaiada
                    writer.WriteStartElement("geral");

                    //tipo do testador
                    if(radioButtonTestadorHGI7000.Checked) writer.WriteElementString("testador", Testador.HGI7000.ToString());
                    else if(radioButtonTestadorHP7100.Checked) writer.WriteElementString("testador", Testador.HP7100.ToString());
                    else if(radioButtonTestadorGBT7200.Checked) writer.WriteElementString("testador", Testador.GBT7200.ToString());
                    else if(radioButtonTestadorLCT7300.Checked) writer.WriteElementString("testador", Testador.LCT7300.ToString());
                    else if(radioButtonTestadorHG371.Checked) writer.WriteElementString("testador", Testador.HG371.ToString());
                    else if(radioButtonTestadorHG371TF371.Checked) writer.WriteElementString("testador", Testador.HG371TF371.ToString());
                    else if(radioButtonTestadorHGF148.Checked) writer.WriteElementString("testador", Testador.HGF148.ToString());
                    else if(radioButtonTestadorLGI2000.Checked) writer.WriteElementString("testador", Testador.LGI2000.ToString());
                    else writer.WriteElementString("testador", Testador.LGI3000.ToString());

                    //modulo de isolacao - HGI7000 / HP7100
                    writer.WriteElementString("hgiIR", checkBoxModuloIR.Checked.ToString());

                    // Booleans are written with bool.ToString, giving "True" or "False".
                    // Convert.ToBoolean in the loader parses these back without regard to case, so
                    // a checked box is saved as True and reloads as checked.
                    writer.WriteElementString("refazReprovadas", checkBoxRefazerReprovadas.Checked.ToString());
                    writer.WriteElementString("abrirIDAuto", checkBoxAbrirIDAuto.Checked.ToString());

                    //identificador do produto
                    writer.WriteElementString("modelo", textBoxTipo.Text);
                    //referencia
                    writer.WriteElementString("referencia", textBoxReferencia.Text);
                    //scanner de código de barras
                    writer.WriteElementString("scanner", checkBoxScanner.Checked.ToString());

                    //informacoes adicionais do equipamento para LGI2000
                    //tipo de PA
                    if (radioButtonPAB.Checked) writer.WriteElementString("tipoPA", "B");
                    else if (radioButtonPABF.Checked) writer.WriteElementString("tipoPA", "BF");
                    else if (radioButtonPACF.Checked) writer.WriteElementString("tipoPA", "CF");
                    else writer.WriteElementString("tipoPA", "0");
                    //classe de protecao
                    if (radioButtonClasseProtI.Checked) writer.WriteElementString("ClasseProt", "I");
                    else if (radioButtonClasseProtII.Checked) writer.WriteElementString("ClasseProt", "II");
                    else if (radioButtonClasseProtBat.Checked) writer.WriteElementString("ClasseProt", "BAT");
                    else writer.WriteElementString("ClasseProt", "0");
                    //rede eletrica
                    if (radioButtonRedeEIP.Checked) writer.WriteElementString("Rede", "EIP");
                    else if (radioButtonRedeCND.Checked) writer.WriteElementString("Rede", "CND");
                    else if (radioButtonRedeCAD.Checked) writer.WriteElementString("Rede", "CAD");
                    else writer.WriteElementString("Rede", "0");

                    // Closes geral. Everything written since its start element becomes a child of
                    // geral, which is where the loader looks for testador, hgiIR, modelo,
                    // referencia, scanner, tipoPA, ClasseProt and Rede.
                    writer.WriteEndElement();

                    // The branch has to choose the same sections that carregarArquivoXML reads for
                    // the same tester code, or a saved file will not reload its grids. For
                    // example, HGI7000 with the IR module unchecked writes only HP, GB and LC, and
                    // the loader then skips IR.
                    if (radioButtonTestadorHGI7000.Checked)
                    {
                        salvaHGI7000HPXML(writer);
                        salvaHGI7000GBXML(writer);
                        salvaHGI7000LCXML(writer);

                        if (checkBoxModuloIR.Checked)
                            salvaHGI7000IRXML(writer);
                    }
                    else if (radioButtonTestadorHP7100.Checked)
                    {
                        // HP7100 writes only the HGI7000-style HP section, plus IR when the module
                        // box is ticked.
                        salvaHGI7000HPXML(writer);

                        if (checkBoxModuloIR.Checked)
                            salvaHGI7000IRXML(writer);
                    }
                    else if (radioButtonTestadorGBT7200.Checked)
                        salvaHGI7000GBXML(writer);
                    else if (radioButtonTestadorLCT7300.Checked)
                        salvaHGI7000LCXML(writer);
                    else if (radioButtonTestadorHG371.Checked)
                    {
                        // HG371 writes HP and GB but no TF, matching the HG371 load branch.
                        salvaHG371HPXML(writer);
                        salvaHG371GBXML(writer);
                    }
                    else if (radioButtonTestadorHG371TF371.Checked || radioButtonTestadorHGF148.Checked) 
                    {
                        // HG371TF371 and HGF148 write the same three sections, which the loader
                        // reads in its shared branch.
                        salvaHG371HPXML(writer);
                        salvaHG371GBXML(writer);
                        salvaHG371TFXML(writer);
                    }
                    else
                    {
                        // The fallback covers LGI2000 and LGI3000, the same pair the loader sends
                        // to its LGI2000 readers.
                        salvaLGI2000GBXML(writer);
                        salvaLGI2000LCXML(writer);
                        salvaLGI2000TFXML(writer);
                        salvaLGI2000IRXML(writer);
                    }

                    // The result options are written for every tester, after the tester sections,
                    // and carregaResultadosXML reads them back on every load.
                    salvaResultadosXML(writer);

                    // Closes configEnsaio. WriteEndDocument then closes any element still open and
                    // ends the document before the using block disposes the writer.
                    writer.WriteEndElement();
                    writer.WriteEndDocument();

                    // Assigned only when every write above returned without an exception.
                    nomeArquivoSalvo = nome;

                    // The audit entry is recorded only after the file content is complete. Because
                    // it is inside the same try, an exception thrown here also shows the
                    // write-failure messages, even though the XML has already been written.
                    Validacao.InsereBD("CONFIGURAÇÃO", "Arquivo de configuração alterado/criado: " + nome);
                }
            }
            catch (Exception e)
            {
                // Two boxes appear in turn: first a fixed message, then the exception's own text.
                // nomeArquivoSalvo is not updated when an exception occurs before it is assigned.
                MessageBox.Show("O arquivo XML não pode ser gravado.", "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(e.Message, "ex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
