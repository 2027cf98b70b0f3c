/*
 * Loads and saves the test configuration held in ensaio as XML, and ties the editor's controls to
 * a shared change handler. Each test kind has a save method that writes an ensaioXX element
 * through an XmlWriter, and a load method that reads the same element back from an XmlDocument
 * with absolute XPath queries, so element names and order must match in both. An order combo box
 * gates each section: index 0 means the test is off, so only ordem is written, and the loader
 * returns before touching the measurement list. Loads and saves clear controlModificado, which the
 * exit handler checks before offering a save and writing rsc/tmp.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Reflection;
using CONTROLADOR;

namespace editor
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Holds the per-test measurement lists. The carrega methods below rebuild these lists from
		/// a document and the salva methods write them out, so the saved file is made from this
		/// object together with the form controls.
		/// </summary>
		public Ensaio ensaio = new Ensaio();
		
		/// <summary>
		/// Set false after every load and save in this file. OnProcessExit reads it to decide
		/// whether to ask about unsaved changes.
		/// </summary>
		public bool controlModificado = false;
		private int comboBoxOrdemIndexUltimo = 0;
		private System.ComponentModel.IContainer components = null;
		public Form1()
		{
			InitializeComponent();

			// Reads the first line of rsc/p as a byte, and a value above 1 shows an error and ends
			// the process. If the file is missing or unreadable, or its line is not a number in
			// 0..255, the exception is swallowed and the editor opens normally.
			try
			{
				using (StreamReader sr = new StreamReader("rsc/p"))
				{
					byte pEditor = Convert.ToByte(sr.ReadLine());
					if (pEditor > 1)
					{
						MessageBox.Show("As permissões configuradas não permitem a configuação de ensaios.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
						Environment.Exit(0);
					}
				}
			}
			catch (Exception)
			{ }

			//setando valores iniciais de ordem de ensaios
			comboBoxOrdem1.SelectedIndex = 0;
			comboBoxOrdem2.SelectedIndex = 0;
			comboBoxOrdem3.SelectedIndex = 0;
			comboBoxOrdem4.SelectedIndex = 0;


			//registrando manipulador da mudança em cada controle 
			comboBoxOrdem1.SelectedIndexChanged += new EventHandler(controlChanged);
			// These handlers are attached only after the four initial SelectedIndex assignments
			// above, so those assignments never reach controlChanged. Changes to any control
			// registered from here on do reach it.
			comboBoxOrdem2.SelectedIndexChanged += new EventHandler(controlChanged);
			comboBoxOrdem3.SelectedIndexChanged += new EventHandler(controlChanged);
			comboBoxOrdem4.SelectedIndexChanged += new EventHandler(controlChanged);

			textBoxTipo.TextChanged += new EventHandler(controlChanged);
			textBoxReferencia.TextChanged += new EventHandler(controlChanged);
			checkBoxRefazerReprovadas.CheckedChanged += new EventHandler(controlChanged);
			checkBoxAbrirIDAuto.CheckedChanged += new EventHandler(controlChanged);

			radioButtonTXT.CheckedChanged += new EventHandler(controlChanged);
			radioButtonPDF.CheckedChanged += new EventHandler(controlChanged);
			radioButtonCSV.CheckedChanged += new EventHandler(controlChanged);
			radioButtonExcel.CheckedChanged += new EventHandler(controlChanged);
			textDiretorioResultados.TextChanged += new EventHandler(controlChanged);
			textBoxModeloExcel.TextChanged += new EventHandler(controlChanged);

			radioButtonTXTUnico.CheckedChanged += new EventHandler(controlChanged);
			radioButtonCSVUnico.CheckedChanged += new EventHandler(controlChanged);
			textArquivoResultados.TextChanged += new EventHandler(controlChanged);

			checkBoxMostraConfig.CheckedChanged += new EventHandler(controlChanged);
			checkBoxPDFImprime.CheckedChanged += new EventHandler(controlChanged);
			checkBoxPDFMostraInstru.CheckedChanged += new EventHandler(controlChanged);
			checkBoxPDFResponsavel.CheckedChanged += new EventHandler(controlChanged);

			checkBoxExcelAbre.CheckedChanged += new EventHandler(controlChanged);
			checkBoxExcelConvertePDF.CheckedChanged += new EventHandler(controlChanged);
			comboBoxExcelImprimir.SelectedIndexChanged += new EventHandler(controlChanged);

			checkBoxDataHoraNome.CheckedChanged += new EventHandler(controlChanged);
			checkBoxTipoNome.CheckedChanged += new EventHandler(controlChanged);


			//inserindo opções de impressão para resultado Excel
			foreach (string impressora in PrinterSettings.InstalledPrinters)
			{
				// Installed printer names are appended after any items the combo already holds.
				// The default is then chosen by its text, not by position.
				comboBoxExcelImprimir.Items.Add(impressora);
			}
			comboBoxExcelImprimir.SelectedItem = "Não imprime";

			//carregando arquivo de ensaio passado na linha de comando
			if(Environment.GetCommandLineArgs().Count() > 1)
			{
				// GetCommandLineArgs()[0] is the program itself, so a count above 1 means a path
				// was passed, and only the first argument is loaded. Loading changes many watched
				// controls, so controlModificado is reset afterwards and the four grids are
				// refreshed from the loaded data.
				carregarArquivoXML(Environment.GetCommandLineArgs()[1]);
				controlModificado = false;
				atualizaDataGridGB();
				atualizaDataGridLC();
				atualizaDataGridIR();
				atualizaDataGridTF();
			}
			else
			{
				// With no file given, the HGI7000 tester is selected as the starting choice.
				radioButtonTestadorHGI7000.Checked = true;
			}
			
			// Runs on both paths, after any file load. It records an ACESSO entry carrying the
			// entry assembly's location.
			Validacao.carrega();
			Validacao.InsereBD("ACESSO", "Software Editor aberto: " + Assembly.GetEntryAssembly().Location);
		}
		
		#region Carregamento e gravação arquivo xml
		/// <summary>
		/// The dialog starts in an 'ensaios' folder next to the current directory, built from its
		/// parent: from C:\app\bin it opens C:\app\ensaios. After loading, the modified flag is
		/// cleared because the control updates made during the load fire controlChanged.
		/// </summary>
		private void carregarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog openEnsaioDialog = new OpenFileDialog();
			openEnsaioDialog.Filter = "Arquivos de ensaios|*.ens";
			openEnsaioDialog.Title = "Selecione o ensaio";
			openEnsaioDialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(Directory.GetCurrentDirectory()), "ensaios");

			if (openEnsaioDialog.ShowDialog() == DialogResult.OK)
			{
				carregarArquivoXML(openEnsaioDialog.FileName);
				
				controlModificado = false;	
				
				atualizaDataGridGB();
				atualizaDataGridLC();
				atualizaDataGridIR();
				atualizaDataGridTF();
			}
		}

		/// <summary>
		/// The dialog starts in 'ensaios' under the current directory, so C:\app\bin gives
		/// C:\app\bin\ensaios. After writing, the chosen path becomes nomeArquivoEditado, which the
		/// plain save command then uses.
		/// </summary>
		private void salvarComoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveEnsaioDialog = new SaveFileDialog();
			saveEnsaioDialog.Filter = "Arquivos de ensaios|*.ens";
			saveEnsaioDialog.Title = "Selecione o ensaio";
			saveEnsaioDialog.InitialDirectory = Directory.GetCurrentDirectory() + "\\ensaios";

			if (saveEnsaioDialog.ShowDialog() == DialogResult.OK)
			{
				salvaEnsaioXML(saveEnsaioDialog.FileName);
				nomeArquivoEditado = saveEnsaioDialog.FileName;
				controlModificado = false;
			}
		}
		/// <summary>
		/// Writes to nomeArquivoEditado, the path that Save As sets, and clears the modified flag.
		/// </summary>
		private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
		{			
			salvaEnsaioXML(nomeArquivoEditado);
			controlModificado = false;
		}
		/// <summary>
		/// With unsaved changes, offers to save. An empty path is routed through the Save As
		/// handler, which works with null arguments because it never reads sender or e. Otherwise
		/// the current path is overwritten. In every case the tmp file is written afterwards.
		/// </summary>
		private void OnProcessExit(object sender, EventArgs e)
		{
			if (controlModificado)
			{
				DialogResult result = MessageBox.Show("Deseja salvar as modificações feitas?", "Salvar", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					if(String.IsNullOrEmpty(nomeArquivoEditado))
					{
						salvarComoToolStripMenuItem_Click(null, null);
					}
					else
						salvaEnsaioXML(nomeArquivoEditado);
				}
			}

			//gravando arquivo tmp
			try
			{
				// Overwrites rsc/tmp (append is false) with the single line nomeArquivoSalvo. A
				// failure only shows a message, so the exit still goes ahead.
				using (StreamWriter writer = new StreamWriter("rsc/tmp", false))
				{
					writer.WriteLine(nomeArquivoSalvo);
					writer.Close();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("O arquivo tmp não pode ser gravado.", "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads the HGI7000 LC section, with comboBoxOrdem3 as its order selector. The byte cast
		/// keeps the low 8 bits of the parsed number, and SelectedIndex throws if that index is not
		/// in the combo. Order 0 returns before anything else is read, which leaves the current LC
		/// list as it was.
		/// </summary>
		public void carregaHGI7000LCXML(System.Xml.XmlDocument doc)
		{
			comboBoxOrdem3.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioLC/ordem")[0].InnerText);
			if (comboBoxOrdem3.SelectedIndex == 0)
				return;

			int numLC;
			// Parsed as Int16, so a quant above 32767 throws OverflowException. The two
			// NumericUpDown assignments below throw if a value lies outside the control's
			// Minimum..Maximum.
			int quantLC = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/quant")[0].InnerText);

			numericHGI7000LCAlimMax.Value = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioLC/alimMax")[0].InnerText);
			numericHGI7000LCAlimMin.Value = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioLC/alimMin")[0].InnerText);



			// Read through Utils.XMLextraiBool with index 0 and false as its last argument, unlike
			// the direct Convert calls around it.
			checkBoxModTrif.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/ensaioLC/modTrif", 0, false);


			//aloca a quantidade de medidas de LC
			ensaio.configHGI7000LC.medidas.Clear();
			// The list is cleared and refilled with quant fresh entries first, so the loop below
			// can assign into any slot by index.
			for (numLC = 0; numLC < quantLC; numLC++)
				ensaio.configHGI7000LC.medidas.Add(new ConfigMedidaHGI7000LC());


			// Entry k of every SelectNodes result is taken as the k-th medidaLC because the
			// queries are absolute, not relative to one medida node. This holds only while each
			// medidaLC carries each child exactly once. The numero value picks the slot: with
			// quant 3, numero values 0, 1 and 2 keep the order, while a numero of 3 throws
			// ArgumentOutOfRangeException.
			for (numLC = 0; numLC < quantLC; numLC++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/numero")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioLC/medidaLC", numLC);

				ensaio.configHGI7000LC.medidas[numeroOriginal].S1 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s1")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S5 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s5")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S7 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s7")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S9 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s9")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S10 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s10")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S12 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s12")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].S13 = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/s13")[numLC].InnerText);

				ensaio.configHGI7000LC.medidas[numeroOriginal].DMT1 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/dmt1")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].DMT2 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/dmt2")[numLC].InnerText);

				ensaio.configHGI7000LC.medidas[numeroOriginal].tempo1 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/tempo1")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].tempo2 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/tempo2")[numLC].InnerText);

				ensaio.configHGI7000LC.medidas[numeroOriginal].CAmax = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/caMax")[numLC].InnerText);
				ensaio.configHGI7000LC.medidas[numeroOriginal].CCmax = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/ccMax")[numLC].InnerText);

				// caMin, ccMin and sf1..sf3 go through Utils helpers that are given 0 or true as
				// their last argument. The fields above index SelectNodes directly, where a
				// missing node yields null and the .InnerText access throws.
				ensaio.configHGI7000LC.medidas[numeroOriginal].CAmin = Utils.XMLextraiInt(doc, "/configEnsaio/ensaioLC/medidaLC/caMin", numLC, 0);
				ensaio.configHGI7000LC.medidas[numeroOriginal].CCmin = Utils.XMLextraiInt(doc, "/configEnsaio/ensaioLC/medidaLC/ccMin", numLC, 0);

				ensaio.configHGI7000LC.medidas[numeroOriginal].SF1 = Utils.XMLextraiBool(doc, "/configEnsaio/ensaioLC/medidaLC/sf1", numLC, true);
				ensaio.configHGI7000LC.medidas[numeroOriginal].SF2 = Utils.XMLextraiBool(doc, "/configEnsaio/ensaioLC/medidaLC/sf2", numLC, true);
				ensaio.configHGI7000LC.medidas[numeroOriginal].SF3 = Utils.XMLextraiBool(doc, "/configEnsaio/ensaioLC/medidaLC/sf3", numLC, true);
			}
		}

		
		/// <summary>
		/// Writes the LGI2000 GB section, gated by comboBoxOrdem1. Order 0 produces an ensaioGB
		/// holding only ordem. Otherwise quant is written, then one medidaGB per measurement,
		/// numbered by its list position so the loader puts each one back in the same slot.
		/// </summary>
		private void salvaLGI2000GBXML(System.Xml.XmlWriter writer)
		{
			//configurando escrita de ensaio xml GB
			writer.WriteStartElement("ensaioGB");

			writer.WriteElementString("ordem", comboBoxOrdem1.SelectedIndex.ToString());

			if (comboBoxOrdem1.SelectedIndex == 0)
			{
				writer.WriteEndElement();
				return;
			}

			writer.WriteElementString("quant", ensaio.configLGI2000GB.medidas.Count.ToString());
			//params
			for (int num = 0; num < ensaio.configLGI2000GB.medidas.Count; num++)
			{
				writer.WriteStartElement("medidaGB");
				writer.WriteElementString("numero", num.ToString());

				// preencheXML writes the common fields right after numero. The loader calls
				// extraiXML with the matching base path and index, so both sides must agree on
				// names.
				ensaio.configLGI2000GB.medidas[num].preencheXML(writer);

				writer.WriteElementString("tempo", ensaio.configLGI2000GB.medidas[num].tempo.ToString());
				writer.WriteElementString("r_max", ensaio.configLGI2000GB.medidas[num].r_max.ToString());
				writer.WriteElementString("r_min", ensaio.configLGI2000GB.medidas[num].r_min.ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			//termina ensaio xml GB
		}
		/// <summary>
		/// Mirror of salvaLGI2000GBXML: ordem 0 returns before the GB list is cleared. Otherwise
		/// the list is rebuilt with quant entries and each medidaGB lands at its numero. tempo,
		/// r_max and r_min parse as Int16 and throw if they fall outside -32768..32767.
		/// </summary>
		public void carregaLGI2000GBXML(System.Xml.XmlDocument doc)
		{
			comboBoxOrdem1.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/ordem")[0].InnerText);

			if (comboBoxOrdem1.SelectedIndex == 0)
				return;

			int num;
			int quantGB = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/quant")[0].InnerText);

			//aloca a quantidade de medidas de GB
			ensaio.configLGI2000GB.medidas.Clear();
			for (num = 0; num < quantGB; num++)
				ensaio.configLGI2000GB.medidas.Add(new ConfigMedidaGB());


			for (num = 0; num < quantGB; num++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/numero")[num].InnerText);
				ensaio.configLGI2000GB.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioGB/medidaGB", num);

				ensaio.configLGI2000GB.medidas[numeroOriginal].tempo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/tempo")[num].InnerText);
				ensaio.configLGI2000GB.medidas[numeroOriginal].r_max = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/r_max")[num].InnerText);
				ensaio.configLGI2000GB.medidas[numeroOriginal].r_min = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/r_min")[num].InnerText);
			}
		}

		/// <summary>
		/// The IR order comes from comboBoxOrdem2 when HP7100 is chosen and from comboBoxOrdem4
		/// otherwise. carregaHGI7000IRXML picks its box the same way from the saved testador value,
		/// which keeps save and load in step.
		/// </summary>
		private void salvaHGI7000IRXML(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("ensaioIR");

			ComboBox comboBoxOrdemIR;
			if (radioButtonTestadorHP7100.Checked)
				comboBoxOrdemIR = comboBoxOrdem2;
			else
				comboBoxOrdemIR = comboBoxOrdem4;
				
			writer.WriteElementString("ordem", comboBoxOrdemIR.SelectedIndex.ToString());

			if (comboBoxOrdemIR.SelectedIndex == 0)
			{
				writer.WriteEndElement();
				return;
			}

			writer.WriteElementString("quant", ensaio.configHGI7000IR.medidas.Count.ToString());
			//params
			for (int num = 0; num < ensaio.configHGI7000IR.medidas.Count; num++)
			{
				writer.WriteStartElement("medidaIR");
				writer.WriteElementString("numero", num.ToString());

				ensaio.configHGI7000IR.medidas[num].preencheXML(writer);

				writer.WriteElementString("tensao", ensaio.configHGI7000IR.medidas[num].tensao.ToString());
				writer.WriteElementString("tempo", ensaio.configHGI7000IR.medidas[num].tempo.ToString());
				writer.WriteElementString("r_max", ensaio.configHGI7000IR.medidas[num].r_max.ToString());
				writer.WriteElementString("r_min", ensaio.configHGI7000IR.medidas[num].r_min.ToString());

				// The scanner entries are written as four separate elements, scanner0..scanner3,
				// so scanner must hold at least four items.
				writer.WriteElementString("scanner0", ensaio.configHGI7000IR.medidas[num].scanner[0].ToString());
				writer.WriteElementString("scanner1", ensaio.configHGI7000IR.medidas[num].scanner[1].ToString());
				writer.WriteElementString("scanner2", ensaio.configHGI7000IR.medidas[num].scanner[2].ToString());
				writer.WriteElementString("scanner3", ensaio.configHGI7000IR.medidas[num].scanner[3].ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			//termina ensaio xml IR
		}
		/// <summary>
		/// Needs /configEnsaio/geral/testador in the document, and reads it before the IR section.
		/// The value is compared with Testador.HP7100 to choose the same combo box the writer used.
		/// The order is set on that box before the zero check, so a disabled IR test still updates
		/// it.
		/// </summary>
		public void carregaHGI7000IRXML(System.Xml.XmlDocument doc)
		{
			int num;
			byte testador = Convert.ToByte(doc.SelectNodes("/configEnsaio/geral/testador")[0].InnerText);
			ComboBox cBox;
			if (testador == Testador.HP7100)
				cBox = comboBoxOrdem2;
			else
				cBox = comboBoxOrdem4;
			
			cBox.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioIR/ordem")[0].InnerText);

			if (cBox.SelectedIndex == 0)
				return;

			int quantIR = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/quant")[0].InnerText);

			//aloca a quantidade de medidas de IR
			ensaio.configHGI7000IR.medidas.Clear();
			for (num = 0; num < quantIR; num++)
				ensaio.configHGI7000IR.medidas.Add(new ConfigMedidaHGI7000IR());


			for (num = 0; num < quantIR; num++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/numero")[num].InnerText);
				ensaio.configHGI7000IR.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioIR/medidaIR", num);

				ensaio.configHGI7000IR.medidas[numeroOriginal].tensao = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/tensao")[num].InnerText);
				ensaio.configHGI7000IR.medidas[numeroOriginal].tempo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/tempo")[num].InnerText);
				// r_max and r_min parse as Int32 here, so IR limits may go beyond the Int16 range
				// that the other fields accept.
				ensaio.configHGI7000IR.medidas[numeroOriginal].r_max = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/r_max")[num].InnerText);
				ensaio.configHGI7000IR.medidas[numeroOriginal].r_min = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/r_min")[num].InnerText);
				// The scanner bytes are read through Utils.XMLextraiByte with 0 as the last
				// argument.
				ensaio.configHGI7000IR.medidas[numeroOriginal].scanner[0] = Utils.XMLextraiByte(doc, "/configEnsaio/ensaioIR/medidaIR/scanner0", num, 0);
				ensaio.configHGI7000IR.medidas[numeroOriginal].scanner[1] = Utils.XMLextraiByte(doc, "/configEnsaio/ensaioIR/medidaIR/scanner1", num, 0);
				ensaio.configHGI7000IR.medidas[numeroOriginal].scanner[2] = Utils.XMLextraiByte(doc, "/configEnsaio/ensaioIR/medidaIR/scanner2", num, 0);
				ensaio.configHGI7000IR.medidas[numeroOriginal].scanner[3] = Utils.XMLextraiByte(doc, "/configEnsaio/ensaioIR/medidaIR/scanner3", num, 0);
			}
		}
		
		/// <summary>
		/// LGI2000 IR writer, gated by comboBoxOrdem3. It uses the same ensaioIR element name as
		/// the HGI7000 IR writer, and both loaders read /configEnsaio/ensaioIR.
		/// </summary>
		private void salvaLGI2000IRXML(System.Xml.XmlWriter writer)
		{
			//configurando escrita de ensaio xml IR
			writer.WriteStartElement("ensaioIR");

			writer.WriteElementString("ordem", comboBoxOrdem3.SelectedIndex.ToString());

			if (comboBoxOrdem3.SelectedIndex == 0)
			{
				writer.WriteEndElement();
				return;
			}

			writer.WriteElementString("quant", ensaio.configLGI2000IR.medidas.Count.ToString());

			//params
			for (int num = 0; num < ensaio.configLGI2000IR.medidas.Count; num++)
			{
				writer.WriteStartElement("medidaIR");
				writer.WriteElementString("numero", num.ToString());

				ensaio.configLGI2000IR.medidas[num].preencheXML(writer);

				// tipo is written as its ToString text and read back with Convert.ToInt16, so its
				// text must parse as a 16-bit integer.
				writer.WriteElementString("tipo", ensaio.configLGI2000IR.medidas[num].tipo.ToString());
				writer.WriteElementString("tempo", ensaio.configLGI2000IR.medidas[num].tempo.ToString());
				writer.WriteElementString("r_max", ensaio.configLGI2000IR.medidas[num].r_max.ToString());
				writer.WriteElementString("r_min", ensaio.configLGI2000IR.medidas[num].r_min.ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			//termina ensaio xml IR

		}
		/// <summary>
		/// Follows the same clear-then-fill sequence as the other loaders for the LGI2000 IR list,
		/// with comboBoxOrdem3 as the order box. r_max and r_min parse as Int32.
		/// </summary>
		public void carregaLGI2000IRXML(System.Xml.XmlDocument doc)
		{
			comboBoxOrdem3.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioIR/ordem")[0].InnerText);

			if (comboBoxOrdem3.SelectedIndex == 0)
				return;

			int numIR;
			int quantIR = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/quant")[0].InnerText);

			//aloca a quantidade de medidas de IR
			ensaio.configLGI2000IR.medidas.Clear();
			for (numIR = 0; numIR < quantIR; numIR++)
				ensaio.configLGI2000IR.medidas.Add(new ConfigMedidaIR());


			for (numIR = 0; numIR < quantIR; numIR++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/numero")[numIR].InnerText);
				ensaio.configLGI2000IR.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioIR/medidaIR", numIR);

				ensaio.configLGI2000IR.medidas[numeroOriginal].tipo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/tipo")[numIR].InnerText);
				ensaio.configLGI2000IR.medidas[numeroOriginal].tempo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/tempo")[numIR].InnerText);
				ensaio.configLGI2000IR.medidas[numeroOriginal].r_max = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/r_max")[numIR].InnerText);
				ensaio.configLGI2000IR.medidas[numeroOriginal].r_min = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioIR/medidaIR/r_min")[numIR].InnerText);
			}
		}
		
		/// <summary>
		/// LGI2000 LC writer, gated by comboBoxOrdem2. After the common fields, each medidaLC
		/// carries metodo, local, two times and the current limits.
		/// </summary>
		private void salvaLGI2000LCXML(System.Xml.XmlWriter writer)
		{
			//configurando escrita de ensaio xml LC
			writer.WriteStartElement("ensaioLC");

			writer.WriteElementString("ordem", comboBoxOrdem2.SelectedIndex.ToString());

			if (comboBoxOrdem2.SelectedIndex == 0)
			{
				writer.WriteEndElement();
				return;
			}

			writer.WriteElementString("quant", ensaio.configLGI2000LC.medidas.Count.ToString());

			//params
			for (int num = 0; num < ensaio.configLGI2000LC.medidas.Count; num++)
			{
				writer.WriteStartElement("medidaLC");
				writer.WriteElementString("numero", num.ToString());

				ensaio.configLGI2000LC.medidas[num].preencheXML(writer);

				writer.WriteElementString("metodo", ensaio.configLGI2000LC.medidas[num].metodo.ToString());
				writer.WriteElementString("local", ensaio.configLGI2000LC.medidas[num].local.ToString());
				writer.WriteElementString("tempo1", ensaio.configLGI2000LC.medidas[num].tempo1.ToString());
				writer.WriteElementString("tempo2", ensaio.configLGI2000LC.medidas[num].tempo2.ToString());
				writer.WriteElementString("i_max", ensaio.configLGI2000LC.medidas[num].i_max.ToString());
				writer.WriteElementString("i_min", ensaio.configLGI2000LC.medidas[num].i_min.ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			//termina ensaio xml LC
		}
		/// <summary>
		/// Restores the LGI2000 LC list in the same clear-then-fill order. All six specific fields
		/// parse as Int16.
		/// </summary>
		public void carregaLGI2000LCXML(System.Xml.XmlDocument doc)
		{
			comboBoxOrdem2.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioLC/ordem")[0].InnerText);

			if (comboBoxOrdem2.SelectedIndex == 0)
				return;

			int numLC;
			int quantLC = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/quant")[0].InnerText);

			//aloca a quantidade de medidas de LC
			ensaio.configLGI2000LC.medidas.Clear();
			for (numLC = 0; numLC < quantLC; numLC++)
				ensaio.configLGI2000LC.medidas.Add(new ConfigMedidaLC());


			for (numLC = 0; numLC < quantLC; numLC++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/numero")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioLC/medidaLC", numLC);

				ensaio.configLGI2000LC.medidas[numeroOriginal].metodo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/metodo")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].local = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/local")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].tempo1 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/tempo1")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].tempo2 = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/tempo2")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].i_max = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/i_max")[numLC].InnerText);
				ensaio.configLGI2000LC.medidas[numeroOriginal].i_min = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioLC/medidaLC/i_min")[numLC].InnerText);

			}
		}
		
		/// <summary>
		/// LGI2000 TF writer, gated by comboBoxOrdem4. formaControle is written once for the whole
		/// section, after quant and before the measurements, not once per medidaTF.
		/// </summary>
		private void salvaLGI2000TFXML(System.Xml.XmlWriter writer)
		{

			writer.WriteStartElement("ensaioTF");

			writer.WriteElementString("ordem", comboBoxOrdem4.SelectedIndex.ToString());

			if (comboBoxOrdem4.SelectedIndex == 0)
			{
				writer.WriteEndElement();
				return;
			}

			writer.WriteElementString("quant", ensaio.configLGI2000TF.medidas.Count.ToString());
			writer.WriteElementString("formaControle", ensaio.configLGI2000TF.formaControle.ToString());
			//params
			for (int num = 0; num < ensaio.configLGI2000TF.medidas.Count; num++)
			{
				writer.WriteStartElement("medidaTF");
				writer.WriteElementString("numero", num.ToString());

				ensaio.configLGI2000TF.medidas[num].preencheXML(writer);

				writer.WriteElementString("tempo", ensaio.configLGI2000TF.medidas[num].tempo.ToString());
				writer.WriteElementString("v_max", ensaio.configLGI2000TF.medidas[num].v_max.ToString());
				writer.WriteElementString("v_min", ensaio.configLGI2000TF.medidas[num].v_min.ToString());
				writer.WriteElementString("i_max", ensaio.configLGI2000TF.medidas[num].i_max.ToString());
				writer.WriteElementString("i_min", ensaio.configLGI2000TF.medidas[num].i_min.ToString());
				writer.WriteElementString("p_max", ensaio.configLGI2000TF.medidas[num].p_max.ToString());
				writer.WriteElementString("p_min", ensaio.configLGI2000TF.medidas[num].p_min.ToString());
				writer.WriteElementString("limite_pi", ensaio.configLGI2000TF.medidas[num].limite_pi.ToString());
				writer.WriteElementString("limite_v", ensaio.configLGI2000TF.medidas[num].limite_v.ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			//termina ensaio xml TF
		}
		/// <summary>
		/// formaControle picks the radio button: TFFormaControle.CORRENTE checks
		/// radioButtonTFCorrente, and any other value checks radioButtonTFPotencia. It is parsed
		/// before the list is cleared, so a value that fails to parse throws while the previous TF
		/// list is still in place.
		/// </summary>
		public void carregaLGI2000TFXML(System.Xml.XmlDocument doc)
		{
			comboBoxOrdem4.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioTF/ordem")[0].InnerText);

			if (comboBoxOrdem4.SelectedIndex == 0)
				return;

			int numTF;
			int quantTF = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/quant")[0].InnerText);
			ensaio.configLGI2000TF.formaControle = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/formaControle")[0].InnerText);
			if (ensaio.configLGI2000TF.formaControle == TFFormaControle.CORRENTE) radioButtonTFCorrente.Checked = true;
			else radioButtonTFPotencia.Checked = true;

			//aloca a quantidade de medidas de TF
			ensaio.configLGI2000TF.medidas.Clear();
			for (numTF = 0; numTF < quantTF; numTF++)
				ensaio.configLGI2000TF.medidas.Add(new ConfigMedidaTF());


			for (numTF = 0; numTF < quantTF; numTF++)
			{
				int numeroOriginal = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/numero")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].extraiXML(doc, "/configEnsaio/ensaioTF/medidaTF", numTF);

				ensaio.configLGI2000TF.medidas[numeroOriginal].tempo = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/tempo")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].v_max = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/v_max")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].v_min = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/v_min")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].i_max = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/i_max")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].i_min = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/i_min")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].p_max = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/p_max")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].p_min = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/p_min")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].limite_pi = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/limite_pi")[numTF].InnerText);
				ensaio.configLGI2000TF.medidas[numeroOriginal].limite_v = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/limite_v")[numTF].InnerText);
			}
		}


		#endregion



		#region Outros controles

		/// <summary>
		/// Puts the chosen folder into textDiretorioResultados, which fires controlChanged.
		/// Cancelling leaves the text unchanged.
		/// </summary>
		private void btnProcurarDiretorio_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "Selecionar diretório";

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				textDiretorioResultados.Text = dialog.SelectedPath;
			}
		}
		/// <summary>
		/// The filter follows the single-file format: .txt when radioButtonTXTUnico is checked and
		/// .csv in every other case. The dialog starts in 'resultados' beside the executable rather
		/// than the current directory. Only the chosen path is stored, and no file is written here.
		/// </summary>
		private void btnProcurarArquivo_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			string ext;

			if (radioButtonTXTUnico.Checked)
				ext = ".txt";
			else
				ext = ".csv";

			dialog.Filter = "Arquivos de ensaios|*" + ext;
			dialog.Title = "Salvar como";
			dialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "resultados");


			if (dialog.ShowDialog() == DialogResult.OK)
			{
				textArquivoResultados.Text = dialog.FileName;
			}
		}
		#endregion
	}
}
