/*
 * Saves and restores the sections of a test configuration as XML. Each salva method writes one
 * element through an XmlWriter, reading values from form controls and from the measurement lists
 * in this.ensaio. Each carrega method reads the same element back with XPath under /configEnsaio
 * and sets the controls and lists again. The loaders use root paths, so the writers' output must
 * sit directly under a configEnsaio root element. The HP, GB and TF/LC sections are each switched
 * on by one of the combo boxes comboBoxOrdem1, 2 and 3; a loader restores that combo's index first
 * and reads measurements only when the index is non-zero.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using CONTROLADOR;

namespace editor {
	public partial class Form1 : Form {
		
		/// <summary>
		/// Writes the "resultados" element from the output-option controls: a numeric code for the
		/// checked output radio button, three text boxes, the chosen printer and each check box as
		/// its bool text. The element is opened and closed here, so it nests inside whatever
		/// element the caller has open. carregaResultadosXML reads it back from
		/// /configEnsaio/resultados.
		/// </summary>
		private void salvaResultadosXML(XmlWriter writer) {
			writer.WriteStartElement("resultados");
			// The codes 1 to 5 follow the order in which the radio buttons are tested here. Any
			// other state, including no button checked, writes 6. The loader compares the stored
			// number with the TipoOpcaoGravacao constants, so these literals and those constants
			// must agree for a choice to survive a save and load.
			if (this.radioButtonTXT.Checked) writer.WriteElementString("opcaoGravacao", "1");
			else if (this.radioButtonPDF.Checked) writer.WriteElementString("opcaoGravacao", "2");
			else if (this.radioButtonCSV.Checked) writer.WriteElementString("opcaoGravacao", "3");
			else if (this.radioButtonTXTUnico.Checked) writer.WriteElementString("opcaoGravacao", "4");
			else if (this.radioButtonCSVUnico.Checked) writer.WriteElementString("opcaoGravacao", "5");
			else writer.WriteElementString("opcaoGravacao", "6");
			writer.WriteElementString("arquivoResultados", this.textArquivoResultados.Text);
			writer.WriteElementString("diretorioResultados", this.textDiretorioResultados.Text);
			writer.WriteElementString("arquivoModeloExcel", this.textBoxModeloExcel.Text);
			// bool.ToString gives "True" or "False", which Convert.ToBoolean in the loader parses
			// back.
			writer.WriteElementString("pdfMostraConfig", this.checkBoxMostraConfig.Checked.ToString());
			writer.WriteElementString("pdfMostraInstru", this.checkBoxPDFMostraInstru.Checked.ToString());
			writer.WriteElementString("pdfMostraResponsavel", this.checkBoxPDFResponsavel.Checked.ToString());
			writer.WriteElementString("pdfImprime", this.checkBoxPDFImprime.Checked.ToString());
			writer.WriteElementString("excelAbre", this.checkBoxExcelAbre.Checked.ToString());
			writer.WriteElementString("excelPDF", this.checkBoxExcelConvertePDF.Checked.ToString());
			// With no printer chosen, SelectedItem is null, so an empty element is written instead
			// of calling ToString on null.
			if (this.comboBoxExcelImprimir.SelectedItem != null) writer.WriteElementString("excelImpressora", this.comboBoxExcelImprimir.SelectedItem.ToString());
			else writer.WriteElementString("excelImpressora", "");
			writer.WriteElementString("tipoNome", this.checkBoxTipoNome.Checked.ToString());
			writer.WriteElementString("dataHoraNome", this.checkBoxDataHoraNome.Checked.ToString());
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Sets the result controls from an already parsed document. Fields read as
		/// SelectNodes(...)[0].InnerText must be present: XmlNodeList's indexer returns null for a
		/// missing node, and InnerText on it throws NullReferenceException. The other fields go
		/// through Utils helpers, which are given the path, node index 0 and a last argument of the
		/// field's type.
		/// </summary>
		public void carregaResultadosXML(XmlDocument doc) {
			// The output choice changes only when this element exists; without it, the radio
			// buttons keep whatever state they had.
			if (doc.SelectNodes("/configEnsaio/resultados/opcaoGravacao").Count > 0) {
				// Convert.ToInt16 throws FormatException for non-numeric text and
				// OverflowException above 32767, before any comparison runs.
				int opcao = Convert.ToInt16(doc.SelectNodes("/configEnsaio/resultados/opcaoGravacao")[0].InnerText);
				// A number that matches none of the five constants falls through to the Excel
				// button. Example: a stored "6", written when none of the other five buttons was
				// checked, selects radioButtonExcel.
				if (opcao == TipoOpcaoGravacao.TXT_ID) this.radioButtonTXT.Checked = true;
				else if (opcao == TipoOpcaoGravacao.PDF_ID) this.radioButtonPDF.Checked = true;
				else if (opcao == TipoOpcaoGravacao.CSV_ID) this.radioButtonCSV.Checked = true;
				else if (opcao == TipoOpcaoGravacao.TXT_UNICO) this.radioButtonTXTUnico.Checked = true;
				else if (opcao == TipoOpcaoGravacao.CSV_UNICO) this.radioButtonCSVUnico.Checked = true;
				else this.radioButtonExcel.Checked = true;
			}
			this.textArquivoResultados.Text = doc.SelectNodes("/configEnsaio/resultados/arquivoResultados")[0].InnerText;
			this.textDiretorioResultados.Text = doc.SelectNodes("/configEnsaio/resultados/diretorioResultados")[0].InnerText;
			this.textBoxModeloExcel.Text = Utils.XMLextraiString(doc, "/configEnsaio/resultados/arquivoModeloExcel", 0, " ");
			// Convert.ToBoolean accepts "True" or "False" in any letter case and throws
			// FormatException on anything else, such as "1".
			this.checkBoxMostraConfig.Checked = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/resultados/pdfMostraConfig")[0].InnerText);
			this.checkBoxPDFMostraInstru.Checked = Convert.ToBoolean(doc.SelectNodes("/configEnsaio/resultados/pdfMostraInstru")[0].InnerText);
			this.checkBoxPDFResponsavel.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfMostraResponsavel", 0, false);
			this.checkBoxPDFImprime.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfImprime", 0, false);
			this.checkBoxExcelAbre.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/excelAbre", 0, false);
			this.checkBoxExcelConvertePDF.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/excelPDF", 0, false);
			// IndexOf returns -1 when no item equals the stored text. Assigning -1 to
			// SelectedIndex leaves no printer selected rather than throwing.
			this.comboBoxExcelImprimir.SelectedIndex = this.comboBoxExcelImprimir.Items.IndexOf(Utils.XMLextraiString(doc, "/configEnsaio/resultados/excelImpressora", 0, " "));
			this.checkBoxTipoNome.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/tipoNome", 0, false);
			this.checkBoxDataHoraNome.Checked = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/dataHoraNome", 0, false);
		}
		
		/// <summary>
		/// Writes the "ensaioTF" section. The comboBoxOrdem3 index goes first. Index 0 means the
		/// section holds only that value; otherwise the count and one medidaTF element per entry of
		/// configHG371TF.medidas follow. carregaHG371TFXML relies on this exact layout.
		/// </summary>
		private void salvaHG371TFXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioTF");
			writer.WriteElementString("ordem", this.comboBoxOrdem3.SelectedIndex.ToString());
			if (this.comboBoxOrdem3.SelectedIndex != 0) {
				// The count comes before the measurement elements so the loader can size the list
				// before filling it.
				writer.WriteElementString("quant", this.ensaio.configHG371TF.medidas.Count.ToString());
				for (int i = 0; i < this.ensaio.configHG371TF.medidas.Count; i++) {
					writer.WriteStartElement("medidaTF");
					// numero is the list position, which lets the loader put each element back at
					// the same index.
					writer.WriteElementString("numero", i.ToString());
					// preencheXML writes into the medidaTF element opened just above, ahead of the
					// fields that follow. The loader hands that part to extraiXML along with the
					// element path and the element's position.
					this.ensaio.configHG371TF.medidas[i].preencheXML(writer);
					writer.WriteElementString("tomada", this.ensaio.configHG371TF.medidas[i].tomada.ToString());
					// Decimal values are written with a period, whatever the culture; the loader
					// also takes the comma of files saved before, so 0.5 reads back as 0.5 anywhere.
					writer.WriteElementString("vlim", this.ensaio.configHG371TF.medidas[i].vLimite.ToString());
					// The fields that the loader reads with Convert.ToInt32 are written with plain
					// ToString, while the ones it reads with Convert.ToDecimal use the invariant
					// culture.
					writer.WriteElementString("ilim", this.ensaio.configHG371TF.medidas[i].iLimite.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("tempo", this.ensaio.configHG371TF.medidas[i].tempo.ToString());
					writer.WriteElementString("vmin", this.ensaio.configHG371TF.medidas[i].vMin.ToString());
					writer.WriteElementString("vmax", this.ensaio.configHG371TF.medidas[i].vMax.ToString());
					writer.WriteElementString("imin", this.ensaio.configHG371TF.medidas[i].iMin.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("imax", this.ensaio.configHG371TF.medidas[i].iMax.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("papmin", this.ensaio.configHG371TF.medidas[i].papMin.ToString());
					writer.WriteElementString("papmax", this.ensaio.configHG371TF.medidas[i].papMax.ToString());
					writer.WriteElementString("patmin", this.ensaio.configHG371TF.medidas[i].patMin.ToString());
					writer.WriteElementString("patmax", this.ensaio.configHG371TF.medidas[i].patMax.ToString());
					writer.WriteElementString("fpmin", this.ensaio.configHG371TF.medidas[i].fpMin.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("fpmax", this.ensaio.configHG371TF.medidas[i].fpMax.ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				// Closes ensaioTF. The else branch also closes it, so the writer stays balanced
				// whichever combo index is selected.
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
		
		/// <summary>
		/// Mirrors salvaHG371TFXML. It restores the combo index, then reads measurements only when
		/// that index is non-zero. The list is cleared and refilled with quant new objects before
		/// any field is read, because the fields are then assigned by index into it.
		/// </summary>
		public void carregaHG371TFXML(XmlDocument doc) {
			// The text is parsed as an unsigned 32-bit value, then truncated to byte before
			// becoming the index. "2" selects the third item, and negative text throws
			// OverflowException.
			this.comboBoxOrdem3.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioTF/ordem")[0].InnerText);
			if (this.comboBoxOrdem3.SelectedIndex != 0) {
				int quant = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioTF/quant")[0].InnerText);
				this.ensaio.configHG371TF.medidas.Clear();
				// Creating every entry first lets each numero from 0 to quant-1 be filled in any
				// order. A numero outside that range throws ArgumentOutOfRangeException from the
				// list indexer.
				for (int i = 0; i < quant; i++) this.ensaio.configHG371TF.medidas.Add(new ConfigMedidaHG371TF());
				for (int j = 0; j < quant; j++) {
					// Each XPath selects the named child of all medidaTF elements in document
					// order, and [j] takes the j-th of them. This lines up only while every
					// medidaTF has every field. If the second element lacks tomada, j = 1 reads
					// the third element's tomada, and the last j finds null and throws.
					int num = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/numero")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].extraiXML(doc, "/configEnsaio/ensaioTF/medidaTF", j);
					this.ensaio.configHG371TF.medidas[num].tomada = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/tomada")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].vLimite = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/vlim")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].iLimite = Convert.ToDecimal(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/ilim")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					this.ensaio.configHG371TF.medidas[num].tempo = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/tempo")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].vMin = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/vmin")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].vMax = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/vmax")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].iMin = Convert.ToDecimal(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/imin")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					this.ensaio.configHG371TF.medidas[num].iMax = Convert.ToDecimal(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/imax")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					this.ensaio.configHG371TF.medidas[num].papMin = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/papmin")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].papMax = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/papmax")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].patMin = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/patmin")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].patMax = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/patmax")[j].InnerText);
					this.ensaio.configHG371TF.medidas[num].fpMin = Convert.ToDecimal(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/fpmin")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					this.ensaio.configHG371TF.medidas[num].fpMax = Convert.ToDecimal(doc.SelectNodes("/configEnsaio/ensaioTF/medidaTF/fpmax")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
				}
			}
		}
		
		/// <summary>
		/// Writes ensaioGB for configHG371GB, with the same ordem/quant/numero layout as the TF
		/// section but driven by comboBoxOrdem2. salvaHGI7000GBXML writes the same element name
		/// from the same combo.
		/// </summary>
		private void salvaHG371GBXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioGB");
			writer.WriteElementString("ordem", this.comboBoxOrdem2.SelectedIndex.ToString());
			if (this.comboBoxOrdem2.SelectedIndex != 0) {
				writer.WriteElementString("quant", this.ensaio.configHG371GB.medidas.Count.ToString());
				for (int i = 0; i < this.ensaio.configHG371GB.medidas.Count; i++) {
					writer.WriteStartElement("medidaGB");
					writer.WriteElementString("numero", i.ToString());
					this.ensaio.configHG371GB.medidas[i].preencheXML(writer);
					// Field i is a double written with the invariant culture, so 2.5 is stored as
					// "2.5"; the loader also accepts "2,5" by swapping the comma.
					writer.WriteElementString("corrente", this.ensaio.configHG371GB.medidas[i].i.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("rMax", this.ensaio.configHG371GB.medidas[i].rmax.ToString());
					writer.WriteElementString("rMin", this.ensaio.configHG371GB.medidas[i].rmin.ToString());
					writer.WriteElementString("tempo", this.ensaio.configHG371GB.medidas[i].tempo.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
		
		/// <summary>
		/// Follows the same steps as carregaHG371TFXML: combo index, count, a fresh list, then each
		/// field placed by numero and read by position j.
		/// </summary>
		public void carregaHG371GBXML(XmlDocument doc) {
			this.comboBoxOrdem2.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/ordem")[0].InnerText);
			if (this.comboBoxOrdem2.SelectedIndex != 0) {
				int quant = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/quant")[0].InnerText);
				this.ensaio.configHG371GB.medidas.Clear();
				for (int i = 0; i < quant; i++) this.ensaio.configHG371GB.medidas.Add(new ConfigMedidaHG371GB());
				for (int j = 0; j < quant; j++) {
					int num = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/numero")[j].InnerText);
					this.ensaio.configHG371GB.medidas[num].extraiXML(doc, "/configEnsaio/ensaioGB/medidaGB", j);
					this.ensaio.configHG371GB.medidas[num].i = Convert.ToDouble(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/corrente")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					// Convert.ToInt16 limits rMax to -32768..32767; text outside that range throws
					// OverflowException.
					this.ensaio.configHG371GB.medidas[num].rmax = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/rMax")[j].InnerText);
					// Only rMin goes through Utils.XMLextraiInt, passed position j and 0. The
					// fields around it use the direct lookup, which throws when the j-th node is
					// absent.
					this.ensaio.configHG371GB.medidas[num].rmin = Utils.XMLextraiInt(doc, "/configEnsaio/ensaioGB/medidaGB/rMin", j, 0);
					this.ensaio.configHG371GB.medidas[num].tempo = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/tempo")[j].InnerText);
				}
			}
		}
		
		/// <summary>
		/// Works like salvaHG371GBXML but over configHGI7000GB, and adds a freq element to each
		/// measurement after tempo.
		/// </summary>
		private void salvaHGI7000GBXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioGB");
			writer.WriteElementString("ordem", this.comboBoxOrdem2.SelectedIndex.ToString());
			if (this.comboBoxOrdem2.SelectedIndex != 0) {
				writer.WriteElementString("quant", this.ensaio.configHGI7000GB.medidas.Count.ToString());
				for (int i = 0; i < this.ensaio.configHGI7000GB.medidas.Count; i++) {
					writer.WriteStartElement("medidaGB");
					writer.WriteElementString("numero", i.ToString());
					this.ensaio.configHGI7000GB.medidas[i].preencheXML(writer);
					writer.WriteElementString("corrente", this.ensaio.configHGI7000GB.medidas[i].i.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("rMax", this.ensaio.configHGI7000GB.medidas[i].rmax.ToString());
					writer.WriteElementString("rMin", this.ensaio.configHGI7000GB.medidas[i].rmin.ToString());
					writer.WriteElementString("tempo", this.ensaio.configHGI7000GB.medidas[i].tempo.ToString());
					writer.WriteElementString("freq", this.ensaio.configHGI7000GB.medidas[i].freq.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
		
		/// <summary>
		/// Mirrors carregaHG371GBXML and also reads freq. freq uses the direct lookup, so a
		/// non-zero ordem in a file from salvaHG371GBXML, which writes no freq, throws
		/// NullReferenceException here. In the other direction, carregaHG371GBXML just never reads
		/// freq.
		/// </summary>
		public void carregaHGI7000GBXML(XmlDocument doc) {
			this.comboBoxOrdem2.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/ordem")[0].InnerText);
			if (this.comboBoxOrdem2.SelectedIndex != 0) {
				int quant = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/quant")[0].InnerText);
				this.ensaio.configHGI7000GB.medidas.Clear();
				for (int i = 0; i < quant; i++) this.ensaio.configHGI7000GB.medidas.Add(new ConfigMedidaHGI7000GB());
				for (int j = 0; j < quant; j++) {
					int num = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/numero")[j].InnerText);
					this.ensaio.configHGI7000GB.medidas[num].extraiXML(doc, "/configEnsaio/ensaioGB/medidaGB", j);
					this.ensaio.configHGI7000GB.medidas[num].i = Convert.ToDouble(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/corrente")[j].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
					this.ensaio.configHGI7000GB.medidas[num].rmax = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/rMax")[j].InnerText);
					this.ensaio.configHGI7000GB.medidas[num].rmin = Utils.XMLextraiInt(doc, "/configEnsaio/ensaioGB/medidaGB/rMin", j, 0);
					this.ensaio.configHGI7000GB.medidas[num].tempo = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/tempo")[j].InnerText);
					this.ensaio.configHGI7000GB.medidas[num].freq = Convert.ToInt32(doc.SelectNodes("/configEnsaio/ensaioGB/medidaGB/freq")[j].InnerText);
				}
			}
		}
		
		/// <summary>
		/// Writes ensaioHP from comboBoxOrdem1 and configHG371HP. vmin and vmax are saved as
		/// tensaoMinima and tensaoMaxima, imax as corrente and imin as correnteMin, with the two
		/// decimals in invariant culture.
		/// </summary>
		private void salvaHG371HPXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioHP");
			writer.WriteElementString("ordem", this.comboBoxOrdem1.SelectedIndex.ToString());
			if (this.comboBoxOrdem1.SelectedIndex != 0) {
				writer.WriteElementString("quant", this.ensaio.configHG371HP.medidas.Count.ToString());
				for (int i = 0; i < this.ensaio.configHG371HP.medidas.Count; i++) {
					writer.WriteStartElement("medidaHP");
					writer.WriteElementString("numero", i.ToString());
					this.ensaio.configHG371HP.medidas[i].preencheXML(writer);
					writer.WriteElementString("tempo", this.ensaio.configHG371HP.medidas[i].tempo.ToString());
					writer.WriteElementString("tensaoMinima", this.ensaio.configHG371HP.medidas[i].vmin.ToString());
					writer.WriteElementString("tensaoMaxima", this.ensaio.configHG371HP.medidas[i].vmax.ToString());
					writer.WriteElementString("corrente", this.ensaio.configHG371HP.medidas[i].imax.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("correnteMin", this.ensaio.configHG371HP.medidas[i].imin.ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
		
		/// <summary>
		/// Same shape as the other loaders. The three integer fields use Convert.ToUInt16, so text
		/// outside 0..65535 throws OverflowException. corrente and correnteMin go through
		/// Utils.XMLextraiDouble with position j and 5 or 0, and the double is cast to decimal.
		/// </summary>
		public void carregaHG371HPXML(XmlDocument doc) {
			this.comboBoxOrdem1.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioHP/ordem")[0].InnerText);
			if (this.comboBoxOrdem1.SelectedIndex != 0) {
				int quant = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioHP/quant")[0].InnerText);
				this.ensaio.configHG371HP.medidas.Clear();
				for (int i = 0; i < quant; i++) this.ensaio.configHG371HP.medidas.Add(new ConfigMedidaHG371HP());
				for (int j = 0; j < quant; j++) {
					int num = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/numero")[j].InnerText);
					this.ensaio.configHG371HP.medidas[num].extraiXML(doc, "/configEnsaio/ensaioHP/medidaHP", j);
					this.ensaio.configHG371HP.medidas[num].tempo = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tempo")[j].InnerText);
					this.ensaio.configHG371HP.medidas[num].vmin = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tensaoMinima")[j].InnerText);
					this.ensaio.configHG371HP.medidas[num].vmax = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tensaoMaxima")[j].InnerText);
					// The explicit double-to-decimal cast throws OverflowException for NaN,
					// infinity or values beyond decimal's range; an ordinary 2.5 becomes 2.5m.
					this.ensaio.configHG371HP.medidas[num].imax = (decimal)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioHP/medidaHP/corrente", j, 5);
					this.ensaio.configHG371HP.medidas[num].imin = (decimal)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioHP/medidaHP/correnteMin", j, 0);
				}
			}
		}
		
		/// <summary>
		/// Uses the same ensaioHP element and comboBoxOrdem1 as salvaHG371HPXML over
		/// configHGI7000HP. It writes tempoS, tempoD, freq and the voltages tensao, tensaoInicial
		/// and tensaoFinal in place of the tensaoMinima/tensaoMaxima pair.
		/// </summary>
		private void salvaHGI7000HPXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioHP");
			writer.WriteElementString("ordem", this.comboBoxOrdem1.SelectedIndex.ToString());
			if (this.comboBoxOrdem1.SelectedIndex != 0) {
				writer.WriteElementString("quant", this.ensaio.configHGI7000HP.medidas.Count.ToString());
				for (int i = 0; i < this.ensaio.configHGI7000HP.medidas.Count; i++) {
					writer.WriteStartElement("medidaHP");
					writer.WriteElementString("numero", i.ToString());
					this.ensaio.configHGI7000HP.medidas[i].preencheXML(writer);
					writer.WriteElementString("tempo", this.ensaio.configHGI7000HP.medidas[i].tempo.ToString());
					writer.WriteElementString("tempoS", this.ensaio.configHGI7000HP.medidas[i].tempoS.ToString());
					writer.WriteElementString("tempoD", this.ensaio.configHGI7000HP.medidas[i].tempoD.ToString());
					writer.WriteElementString("freq", this.ensaio.configHGI7000HP.medidas[i].freq.ToString());
					writer.WriteElementString("tensao", this.ensaio.configHGI7000HP.medidas[i].v.ToString());
					writer.WriteElementString("tensaoInicial", this.ensaio.configHGI7000HP.medidas[i].vI.ToString());
					writer.WriteElementString("tensaoFinal", this.ensaio.configHGI7000HP.medidas[i].vF.ToString());
					writer.WriteElementString("corrente", this.ensaio.configHGI7000HP.medidas[i].imax.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("correnteMin", this.ensaio.configHGI7000HP.medidas[i].imin.ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
		
		/// <summary>
		/// Reads every integer field with Convert.ToUInt16 through the direct lookup, so each one
		/// must be present in every medidaHP. corrente is passed 10 here where carregaHG371HPXML
		/// passes 5.
		/// </summary>
		public void carregaHGI7000HPXML(XmlDocument doc) {
			this.comboBoxOrdem1.SelectedIndex = (byte)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioHP/ordem")[0].InnerText);
			if (this.comboBoxOrdem1.SelectedIndex != 0) {
				int quant = Convert.ToInt16(doc.SelectNodes("/configEnsaio/ensaioHP/quant")[0].InnerText);
				this.ensaio.configHGI7000HP.medidas.Clear();
				for (int i = 0; i < quant; i++) this.ensaio.configHGI7000HP.medidas.Add(new ConfigMedidaHGI7000HP());
				for (int j = 0; j < quant; j++) {
					int num = (int)Convert.ToUInt32(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/numero")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].extraiXML(doc, "/configEnsaio/ensaioHP/medidaHP", j);
					this.ensaio.configHGI7000HP.medidas[num].tempo = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tempo")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].tempoS = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tempoS")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].tempoD = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tempoD")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].freq = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/freq")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].v = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tensao")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].vI = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tensaoInicial")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].vF = Convert.ToUInt16(doc.SelectNodes("/configEnsaio/ensaioHP/medidaHP/tensaoFinal")[j].InnerText);
					this.ensaio.configHGI7000HP.medidas[num].imax = (decimal)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioHP/medidaHP/corrente", j, 10);
					this.ensaio.configHGI7000HP.medidas[num].imin = (decimal)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioHP/medidaHP/correnteMin", j, 0);
				}
			}
		}
		
		/// <summary>
		/// Writes ensaioLC from comboBoxOrdem3, the same combo the TF section uses, and from
		/// configHGI7000LC. Unlike the other sections, it writes three section-level values
		/// (alimMax, alimMin, modTrif) between quant and the first medidaLC, so they belong to the
		/// section and not to any one measurement.
		/// </summary>
		private void salvaHGI7000LCXML(XmlWriter writer) {
			writer.WriteStartElement("ensaioLC");
			writer.WriteElementString("ordem", this.comboBoxOrdem3.SelectedIndex.ToString());
			if (this.comboBoxOrdem3.SelectedIndex != 0) {
				writer.WriteElementString("quant", this.ensaio.configHGI7000LC.medidas.Count.ToString());
				// NumericUpDown.Value is a decimal, and its plain ToString follows the current
				// culture, so the separator stored here depends on the machine's settings.
				writer.WriteElementString("alimMax", this.numericHGI7000LCAlimMax.Value.ToString());
				writer.WriteElementString("alimMin", this.numericHGI7000LCAlimMin.Value.ToString());
				writer.WriteElementString("modTrif", this.checkBoxModTrif.Checked.ToString());
				// Each medidaLC holds numero, the preencheXML part, then eighteen fields, each
				// written with plain ToString.
				for (int i = 0; i < this.ensaio.configHGI7000LC.medidas.Count; i++) {
					writer.WriteStartElement("medidaLC");
					writer.WriteElementString("numero", i.ToString());
					this.ensaio.configHGI7000LC.medidas[i].preencheXML(writer);
					writer.WriteElementString("s1", this.ensaio.configHGI7000LC.medidas[i].S1.ToString());
					writer.WriteElementString("s5", this.ensaio.configHGI7000LC.medidas[i].S5.ToString());
					writer.WriteElementString("s7", this.ensaio.configHGI7000LC.medidas[i].S7.ToString());
					writer.WriteElementString("s9", this.ensaio.configHGI7000LC.medidas[i].S9.ToString());
					writer.WriteElementString("s10", this.ensaio.configHGI7000LC.medidas[i].S10.ToString());
					writer.WriteElementString("s12", this.ensaio.configHGI7000LC.medidas[i].S12.ToString());
					writer.WriteElementString("s13", this.ensaio.configHGI7000LC.medidas[i].S13.ToString());
					writer.WriteElementString("dmt1", this.ensaio.configHGI7000LC.medidas[i].DMT1.ToString());
					writer.WriteElementString("dmt2", this.ensaio.configHGI7000LC.medidas[i].DMT2.ToString());
					writer.WriteElementString("tempo1", this.ensaio.configHGI7000LC.medidas[i].tempo1.ToString());
					writer.WriteElementString("tempo2", this.ensaio.configHGI7000LC.medidas[i].tempo2.ToString());
					writer.WriteElementString("caMax", this.ensaio.configHGI7000LC.medidas[i].CAmax.ToString());
					writer.WriteElementString("ccMax", this.ensaio.configHGI7000LC.medidas[i].CCmax.ToString());
					writer.WriteElementString("caMin", this.ensaio.configHGI7000LC.medidas[i].CAmin.ToString());
					writer.WriteElementString("ccMin", this.ensaio.configHGI7000LC.medidas[i].CCmin.ToString());
					writer.WriteElementString("sf1", this.ensaio.configHGI7000LC.medidas[i].SF1.ToString());
					writer.WriteElementString("sf2", this.ensaio.configHGI7000LC.medidas[i].SF2.ToString());
					writer.WriteElementString("sf3", this.ensaio.configHGI7000LC.medidas[i].SF3.ToString());
					writer.WriteEndElement();
				}
				// Closes ensaioLC; the else branch closes it when only ordem was written.
				writer.WriteEndElement();
			}
			else writer.WriteEndElement();
		}
	}
}
