/*
 * Manages the measurement part of the main editor form. It enables the output-option controls that
 * fit the chosen output format. It opens modal dialogs that create or edit measurements for the
 * LGI2000, HGI7000 and HG371 instruments, and it rebuilds each measurement grid from the `medidas`
 * lists held in `ensaio`. It also moves a measurement up or down by swapping it with its neighbour
 * in the list and then refreshing that grid. Each refresh adds one row per list entry in list
 * order, so a grid row index is the index of the same measurement in its list. The edit and
 * reorder handlers depend on that match.
 */
using lginorm2000;

using System;


using System.Windows.Forms;
using CONTROLADOR;

namespace editor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the state of every radio button on each call rather than using `sender`, so one
        /// handler can serve the whole group and gives the same result whether the event came from
        /// a check or an uncheck.
        /// </summary>
        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            // The TXT, PDF, CSV and Excel formats write to a directory, so only the directory box
            // and its browse button stay active; any other selection goes to a single result file
            // instead.
            if (radioButtonTXT.Checked || radioButtonPDF.Checked || radioButtonCSV.Checked || radioButtonExcel.Checked)
            {
                textArquivoResultados.Enabled = false;
                btnProcurarArquivo.Enabled = false;

                textDiretorioResultados.Enabled = true;
                btnProcurarDiretorio.Enabled = true;
            }
            else
            {
                textArquivoResultados.Enabled = true;
                btnProcurarArquivo.Enabled = true;

                textDiretorioResultados.Enabled = false;
                btnProcurarDiretorio.Enabled = false;
                // The file path is emptied in this branch, so a path typed earlier is gone after
                // the handler runs with none of the four directory formats chosen.
                textArquivoResultados.Text = "";
            }



            //Propriedades de opções de processamento PDF
            if (radioButtonPDF.Checked)
            {
                checkBoxMostraConfig.Enabled = true;
                checkBoxPDFMostraInstru.Enabled = true;
                checkBoxPDFResponsavel.Enabled = true;
                checkBoxPDFImprime.Enabled = true;
            }
            else
            {
                // Disabled PDF options are also unchecked, so options ticked while PDF was
                // selected do not carry over to another format.
                checkBoxMostraConfig.Enabled = false;
                checkBoxMostraConfig.Checked = false;
                checkBoxPDFMostraInstru.Enabled = false;
                checkBoxPDFMostraInstru.Checked = false;
                checkBoxPDFResponsavel.Enabled = false;
                checkBoxPDFResponsavel.Checked = false;
                checkBoxPDFImprime.Enabled = false;
                checkBoxPDFImprime.Checked = false;
            }

            //Propriedades de opções de processamento Excel
            if (radioButtonExcel.Checked)
            {
                checkBoxExcelAbre.Enabled = true;
                checkBoxExcelConvertePDF.Enabled = true;
                comboBoxExcelImprimir.Enabled = true;
                textBoxModeloExcel.Enabled = true;
                buttonModeloExcel.Enabled = true;
            }
            else
            {
                // The Excel check boxes are unchecked and the template path is cleared when Excel
                // is not selected, but `comboBoxExcelImprimir` is only disabled and keeps its
                // current selection.
                checkBoxExcelAbre.Enabled = false;
                checkBoxExcelAbre.Checked = false;
                checkBoxExcelConvertePDF.Enabled = false;
                checkBoxExcelConvertePDF.Checked = false;
                comboBoxExcelImprimir.Enabled = false;
                textBoxModeloExcel.Enabled = false;
                textBoxModeloExcel.Text = "";
                buttonModeloExcel.Enabled = false;
            }
        }

        /// <summary>
        /// Shared change handler that only raises `controlModificado`; nothing here sets it back to
        /// false.
        /// </summary>
        public void controlChanged(object sender, EventArgs e)
        {
            controlModificado = true;
        }

        //========================================// Criar medidas //========================================//

        //================================// LGI2000 //================================//
        private void buttonNovaMedidaGB_Click(object sender, EventArgs e)
        {
            // New measurements open the dialog with index 0 and `true`. The double-click handlers
            // below open the same dialog with the clicked row and `false`. `ShowDialog` blocks
            // until the dialog closes.
            FormMedidaLGI2000GB form = new FormMedidaLGI2000GB(this, 0, true);
            form.ShowDialog();
        }
        private void buttonNovaMedidaLC_Click(object sender, EventArgs e)
        {
            // Same pattern as the GB button: index 0 and `true` open the LGI2000 LC dialog for a
            // new entry.
            FormMedidaLGI2000LC form = new FormMedidaLGI2000LC(this, 0, true);
            form.ShowDialog();
        }
        private void buttonNovaMedidaIR_Click(object sender, EventArgs e)
        {
            // Opens the LGI2000 IR dialog for a new entry with index 0 and `true`.
            FormMedidaLGI2000IR form = new FormMedidaLGI2000IR(this, 0, true);
            form.ShowDialog();
        }
        private void buttonNovaMedidaTF_Click(object sender, EventArgs e)
        {
            // Opens the LGI2000 TF dialog for a new entry with index 0 and `true`.
            FormMedidaLGI2000TF form = new FormMedidaLGI2000TF(this, 0, true);
            form.ShowDialog();
        }

        //================================// HGI7000 //================================//
        private void buttonHGI7000HPNova_Click(object sender, EventArgs e)
        {
            // Opens the HGI7000 HP dialog for a new entry with index 0 and `true`.
            FormMedidaHGI7000HP form = new FormMedidaHGI7000HP(this, 0, true);
            form.ShowDialog();
        }
        private void buttonHGI7000GBNova_Click(object sender, EventArgs e)
        {
            // Opens the HGI7000 GB dialog for a new entry with index 0 and `true`.
            FormMedidaHGI7000GB form = new FormMedidaHGI7000GB(this, 0, true);
            form.ShowDialog();
        }
        private void buttonHGI7000LCNova_Click(object sender, EventArgs e)
        {
            // Unlike the other dialogs, the HGI7000 LC dialog also receives
            // `checkBoxModTrif.Checked`. This is the same flag that decides whether
            // `atualizaDataGridHGI7000LC` shows the SF1–SF3 columns.
            FormMedidaHGI7000LC form = new FormMedidaHGI7000LC(this, 0, true, checkBoxModTrif.Checked);
            form.ShowDialog();
        }

        //================================// HG371 //================================//
        private void buttonHG371HPNova_Click(object sender, EventArgs e)
        {
            // Opens the HG371 HP dialog for a new entry with index 0 and `true`.
            FormMedidaHG371HP form = new FormMedidaHG371HP(this, 0, true);
            form.ShowDialog();
        }
        private void buttonHG371GBNova_Click(object sender, EventArgs e)
        {
            FormMedidaHG371GB form = new FormMedidaHG371GB(this, 0, true);
            form.ShowDialog();
        }
        private void buttonHG371TFNova_Click(object sender, EventArgs e)
        {
            FormMedidaHG371TF form = new FormMedidaHG371TF(this, 0, true);
            form.ShowDialog();
        }


        //========================================// Atualizar listas //========================================//
        public void atualizaDataGridGB()
        {
            // The first column is a 1-based position number, so the entry at list index 0 shows as
            // 1. Rows are cleared and rebuilt from the list on every call, which keeps grid row i
            // matched to `medidas[i]`.
            int indice = 1;
            dataGridGB.Rows.Clear();
            foreach (ConfigMedidaGB medida in ensaio.configLGI2000GB.medidas)
                dataGridGB.Rows.Add(indice++, medida.inicio, medida.tempo, medida.r_min, medida.r_max, medida.instrucao);
            // Clearing the selection leaves `SelectedCells` empty, so after a move the up/down
            // buttons do nothing until the user selects a row again.
            dataGridGB.ClearSelection();
        }

        public void atualizaDataGridLC()
        {
            int indice = 1;
            dataGridLC.Rows.Clear();
            // `metodo` and `local` are shown through the `toString` lookups of `LCMetodo` and
            // `LCLocal` rather than as raw values. The values passed to `Rows.Add` must follow the
            // grid's column order.
            foreach (ConfigMedidaLC medida in ensaio.configLGI2000LC.medidas)
                dataGridLC.Rows.Add(indice++,
                    medida.inicio,
                    LCMetodo.toString[medida.metodo],
                    LCLocal.toString[medida.local],
                    medida.tempo1,
                    medida.tempo2,
                    medida.i_min,
                    medida.i_max,
                    medida.instrucao);
            dataGridLC.ClearSelection();
        }

        public void atualizaDataGridIR()
        {
            int indice = 1;
            dataGridIR.Rows.Clear();
            // `tipo` and `r_max` are rebuilt as display strings for each measurement before the
            // row is added.
            string tipo, r_max;
            foreach (ConfigMedidaIR medida in ensaio.configLGI2000IR.medidas)
            {
                // Only F_N_PARA_GAB and F_N_PARA_PA are checked; any other tipo value falls through to the third label.
                if (medida.tipo == IRTipo.F_N_PARA_GAB)
                    tipo = "Fase/Neutro para gabinete";
                else if (medida.tipo == IRTipo.F_N_PARA_PA)
                    tipo = "Fase/Neutro para parte aplicada";
                else
                    tipo = "Parte aplicadaF para gabinete";
                // Any `r_max` above 100000000 is shown as "Não há" instead of a number. For
                // example, 100000000 shows as is, and 100000001 shows "Não há".
                if (medida.r_max <= 100000000)
                    r_max = medida.r_max.ToString();
                else
                    r_max = "Não há";
                dataGridIR.Rows.Add(indice++, medida.inicio, tipo, medida.tempo, medida.r_min, r_max, medida.instrucao);
            }
            dataGridIR.ClearSelection();
        }

        public void atualizaDataGridTF()
        {
            int indice = 1;
            dataGridTF.Rows.Clear();

            // The headers of columns 4, 7 and 8 are rewritten on every refresh to match the
            // control mode. The column indexes assume the grid's designed column order: index,
            // start, time, voltage limit, limit, v_min, v_max, min, max, instruction.
            if (ensaio.configLGI2000TF.formaControle == TFFormaControle.CORRENTE)
            {
                dataGridTF.Columns[8].HeaderText = "Corrente máxima (A)";
                dataGridTF.Columns[7].HeaderText = "Corrente mínima (A)";
                dataGridTF.Columns[4].HeaderText = "Limite corrente (A)";
            }
            else
            {
                dataGridTF.Columns[8].HeaderText = "Potência máxima (VA)";
                dataGridTF.Columns[7].HeaderText = "Potência mínima (VA)";
                dataGridTF.Columns[4].HeaderText = "Limite potência (VA)";
            }

            // The loop checks `formaControle` again for every row, although the value is the same
            // one used for the headers above.
            foreach (ConfigMedidaTF medida in ensaio.configLGI2000TF.medidas)
        {
            // The same columns hold i_min/i_max when formaControle is CORRENTE and p_min/p_max otherwise.
            // Column 4 always shows limite_pi under either header.
            if (ensaio.configLGI2000TF.formaControle == TFFormaControle.CORRENTE)
                dataGridTF.Rows.Add(indice++, medida.inicio, medida.tempo, medida.limite_v, medida.limite_pi, medida.v_min, medida.v_max, medida.i_min, medida.i_max, medida.instrucao);
            else
                dataGridTF.Rows.Add(indice++, medida.inicio, medida.tempo, medida.limite_v, medida.limite_pi, medida.v_min, medida.v_max, medida.p_min, medida.p_max, medida.instrucao);
        }
            dataGridTF.ClearSelection();
        }

        public void atualizaDataGridHGI7000HP()
        {
            int indice = 1;
            dataGridHGI7000HP.Rows.Clear();
            // A `freq` of 0 or less is shown as "CC"; any positive value is shown as its number,
            // so 60 shows as "60".
            foreach (ConfigMedidaHGI7000HP medida in ensaio.configHGI7000HP.medidas)
                dataGridHGI7000HP.Rows.Add(indice++,
                    medida.inicio,
                    medida.tempo,
                    medida.v,
                    medida.vI,
                    medida.vF,
                    medida.tempoS,
                    medida.tempoD,
                    medida.imin,
                    medida.imax,
                    (medida.freq > 0 ? medida.freq.ToString() : "CC"),
                    medida.instrucao);
            dataGridHGI7000HP.ClearSelection();
        }

        public void atualizaDataGridHGI7000GB()
        { 
            int indice = 1;
            dataGridHGI7000GB.Rows.Clear();
            // Row values follow the grid's column order: position, start, time, current,
            // resistance range, frequency, instruction.
            foreach (ConfigMedidaHGI7000GB medida in ensaio.configHGI7000GB.medidas)
                dataGridHGI7000GB.Rows.Add(indice++,
                    medida.inicio,
                    medida.tempo,
                    medida.i,
                    medida.rmin,
                    medida.rmax,
                    medida.freq,
                    medida.instrucao);
            dataGridHGI7000GB.ClearSelection();
        }

        public void atualizaDataGridHGI7000LC()
        {
            int indice = 1;
            // `Convert.ToInt32` turns each switch value into an index into these label arrays: 0
            // picks the first label and 1 the second. `DMT1` indexes `tipoDMT1` directly (0–2) and
            // `DMT2` indexes `tipoDMT2` (0–1). A value outside those ranges throws
            // `IndexOutOfRangeException`.
            String[] aberturaFechamento = {"Aberta","Fechada"};
            String[] direcaoInversao = {"Direta","Invertida"};
            String[] tipoDMT1 = { "T1", "Bdm1", "V110" };
            String[] tipoDMT2 = { "T2", "Bdm2" };

            // The current cell and the scroll position are saved before `Rows.Clear`, which resets
            // them, so that they can be put back after the rebuild. Both stay -1 when the grid had
            // no current cell.
            int colCurrent = -1;
            int rowCurrent = -1;
            if (dataGridHGI7000LC.CurrentCell != null)
            {
                rowCurrent = dataGridHGI7000LC.CurrentCell.RowIndex;
                colCurrent = dataGridHGI7000LC.CurrentCell.ColumnIndex;
            }
            int index = dataGridHGI7000LC.FirstDisplayedScrollingRowIndex;

            dataGridHGI7000LC.Rows.Clear(); // clear previous rows else multiple columns beyond check one 
            if (checkBoxModTrif.Checked)
            {
                // The base grid has 18 columns. The three SF columns are appended only when
                // exactly 18 are present, so repeated refreshes with the module checked do not add
                // them a second time.
                if (dataGridHGI7000LC.ColumnCount == 18)
                {
                    DataGridViewTextBoxColumn newColumn1 = new DataGridViewTextBoxColumn();
                    newColumn1.HeaderText = "SF1";
                    newColumn1.Width = 50;
                    dataGridHGI7000LC.Columns.Add(newColumn1);
                    DataGridViewTextBoxColumn newColumn2 = new DataGridViewTextBoxColumn();
                    newColumn2.HeaderText = "SF2";
                    newColumn2.Width = 50;
                    dataGridHGI7000LC.Columns.Add(newColumn2);
                    DataGridViewTextBoxColumn newColumn3 = new DataGridViewTextBoxColumn();
                    newColumn3.HeaderText = "SF3";
                    newColumn3.Width = 50;
                    dataGridHGI7000LC.Columns.Add(newColumn3);
                }
            }
            else
            {
                // Setting `ColumnCount` to 18 removes any columns past the eighteenth, which drops
                // the SF1–SF3 columns when the module box is unchecked. This works because the
                // rows were already cleared.
                dataGridHGI7000LC.ColumnCount = 18;
            }


             
            // Each `Rows.Add` must supply exactly one value per column: 21 values when the three
            // SF columns exist, 18 otherwise. The SF values go last because those columns are
            // appended at the end.
            foreach (ConfigMedidaHGI7000LC medida in ensaio.configHGI7000LC.medidas)
                if(checkBoxModTrif.Checked)
                    dataGridHGI7000LC.Rows.Add(indice++,
                        medida.inicio,
                        aberturaFechamento[Convert.ToInt32(medida.S1)],
                        direcaoInversao[Convert.ToInt32(medida.S5)],
                        aberturaFechamento[Convert.ToInt32(medida.S7)],
                        direcaoInversao[Convert.ToInt32(medida.S9)],
                        aberturaFechamento[Convert.ToInt32(medida.S10)],
                        aberturaFechamento[Convert.ToInt32(medida.S12)],
                        aberturaFechamento[Convert.ToInt32(medida.S13)],
                        tipoDMT1[medida.DMT1],
                        tipoDMT2[medida.DMT2],
                        medida.tempo1,
                        medida.tempo2,
                        medida.CAmin,
                        medida.CAmax,
                        medida.CCmin,
                        medida.CCmax,
                        medida.instrucao,
                        aberturaFechamento[Convert.ToInt32(medida.SF1)],
                        aberturaFechamento[Convert.ToInt32(medida.SF2)],
                        aberturaFechamento[Convert.ToInt32(medida.SF3)]);
                else
                    dataGridHGI7000LC.Rows.Add(indice++,
                        medida.inicio,
                        aberturaFechamento[Convert.ToInt32(medida.S1)],
                        direcaoInversao[Convert.ToInt32(medida.S5)],
                        aberturaFechamento[Convert.ToInt32(medida.S7)],
                        direcaoInversao[Convert.ToInt32(medida.S9)],
                        aberturaFechamento[Convert.ToInt32(medida.S10)],
                        aberturaFechamento[Convert.ToInt32(medida.S12)],
                        aberturaFechamento[Convert.ToInt32(medida.S13)],
                        tipoDMT1[medida.DMT1],
                        tipoDMT2[medida.DMT2],
                        medida.tempo1,
                        medida.tempo2,
                        medida.CAmin,
                        medida.CAmax,
                        medida.CCmin,
                        medida.CCmax,
                        medida.instrucao);
            
            dataGridHGI7000LC.ClearSelection();

            // The same row and column indexes are restored after the rebuild, when they still
            // exist (a deleted last row or a dropped SF column do not). After a move, that
            // position holds the neighbouring measurement, not the one that was moved.
            if (rowCurrent > 0 && rowCurrent < dataGridHGI7000LC.RowCount && colCurrent < dataGridHGI7000LC.ColumnCount)
                dataGridHGI7000LC.CurrentCell = dataGridHGI7000LC.Rows[rowCurrent].Cells[colCurrent];
            // The scroll position is restored only when it was past the first row and that row
            // still exists. For example, a grid scrolled to row 5 that now has 4 rows stays at the
            // top.
            if (index > 0 && index < dataGridHGI7000LC.RowCount)
                dataGridHGI7000LC.FirstDisplayedScrollingRowIndex = index;
        }

        public void atualizaDataGridHGI7000IR()
        {
            int indice = 1;
            dataGridHGI7000IR.Rows.Clear();
            string rmax;
            // `rmax` is recalculated for each measurement, so a value from the previous row never
            // carries over.
            foreach (ConfigMedidaHGI7000IR medida in ensaio.configHGI7000IR.medidas)
            {
                // Values up to IR_RMAX_MAX are shown divided by 1000 using integer division; larger
                // values show "Não há". For example, 2500000 shows 2500, and 1999 shows 1 because
                // the remainder is dropped.
                if (medida.r_max <= Constantes.IR_RMAX_MAX)
                {
                    rmax = (medida.r_max / 1000).ToString();
                }
                else
                    rmax = "Não há";
                // `r_min` is shown divided by 1000 as well, so both resistance columns use the
                // same scale as `rmax`.
                dataGridHGI7000IR.Rows.Add(indice++,
                    medida.inicio,
                    medida.tensao,
                    medida.tempo,
                    medida.r_min / 1000,
                    rmax, 
                    medida.instrucao);
            }
            dataGridHGI7000IR.ClearSelection();
        }

        public void atualizaDataGridHG371HP()
        {
            int indice = 1;
            dataGridHG371HP.Rows.Clear();
            // Row values follow the grid's column order: position, start, time, voltage range,
            // current range, instruction.
            foreach (ConfigMedidaHG371HP medida in ensaio.configHG371HP.medidas)
                dataGridHG371HP.Rows.Add(indice++, medida.inicio, medida.tempo, medida.vmin, medida.vmax, medida.imin, medida.imax, medida.instrucao);
            dataGridHG371HP.ClearSelection();
        }

        public void atualizaDataGridHG371GB()
        {
            int indice = 1;
            dataGridHG371GB.Rows.Clear();
            // Row values follow the grid's column order: position, start, time, current,
            // resistance range, instruction.
            foreach (ConfigMedidaHG371GB medida in ensaio.configHG371GB.medidas)
                dataGridHG371GB.Rows.Add(indice++, medida.inicio, medida.tempo, medida.i, medida.rmin, medida.rmax, medida.instrucao);
            dataGridHG371GB.ClearSelection();
        }

        public void atualizaDataGridHG371TF()
        {
            int indice = 1;
            dataGridHG371TF.Rows.Clear();
            // Seventeen values per row. The order must match the columns: outlet, limits, then
            // min/max pairs for voltage, current, the two power readings and the power factor, and
            // finally the instruction.
            foreach (ConfigMedidaHG371TF medida in ensaio.configHG371TF.medidas)
                dataGridHG371TF.Rows.Add(indice++, 
                    medida.inicio, 
                    medida.tempo, 
                    medida.tomada, 
                    medida.vLimite,
                    medida.iLimite,
                    medida.vMin, 
                    medida.vMax, 
                    medida.iMin, 
                    medida.iMax, 
                    medida.papMin,
                    medida.papMax,
                    medida.patMin, 
                    medida.patMax, 
                    medida.fpMin,
                    medida.fpMax,
                    medida.instrucao);
            dataGridHG371TF.ClearSelection();
        }


        //========================================// Editar medidas //========================================//

        private void dataGridGB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header arrives with `RowIndex` -1 and is ignored. For
            // any other row, the index is passed as-is, because it equals the measurement's
            // position in `medidas`.
            if (e.RowIndex < 0)
                return;
            FormMedidaLGI2000GB form = new FormMedidaLGI2000GB(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridLC_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Same guard and index pass-through as the GB grid, here for LGI2000 LC.
            FormMedidaLGI2000LC form = new FormMedidaLGI2000LC(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridIR_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click (`RowIndex` -1) is ignored; otherwise the clicked row index is
            // passed to the IR dialog.
            FormMedidaLGI2000IR form = new FormMedidaLGI2000IR(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridTF_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // TF dialog.
            FormMedidaLGI2000TF form = new FormMedidaLGI2000TF(this, e.RowIndex, false);
            form.ShowDialog();
        }

        private void dataGridHGI7000HP_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // HGI7000 HP dialog.
            FormMedidaHGI7000HP form = new FormMedidaHGI7000HP(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridHGI7000GB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // HGI7000 GB dialog.
            FormMedidaHGI7000GB form = new FormMedidaHGI7000GB(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridHGI7000LC_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // The current state of `checkBoxModTrif` is passed here too, as in the create button,
            // so the edit dialog sees the same module setting as the grid.
            FormMedidaHGI7000LC form = new FormMedidaHGI7000LC(this, e.RowIndex, false, this.checkBoxModTrif.Checked);
            form.ShowDialog();
        }

        private void dataGridHG371HP_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // HG371 HP dialog.
            FormMedidaHG371HP form = new FormMedidaHG371HP(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridHG371GB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // HG371 GB dialog.
            FormMedidaHG371GB form = new FormMedidaHG371GB(this, e.RowIndex, false);
            form.ShowDialog();
        }
        private void dataGridHG371TF_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // A header double-click is ignored; otherwise the clicked row index is passed to the
            // HG371 TF dialog.
            FormMedidaHG371TF form = new FormMedidaHG371TF(this, e.RowIndex, false);
            form.ShowDialog();
        }


        //========================================// Reordenar medidas //========================================//

        //================================// Uma posição acima //================================//

        private void buttonAcimaGB_Click(object sender, EventArgs e)
        {
            // Moves the measurement in the first selected cell's row up by one. For example, with
            // row 2 selected, `medidas[2]` and `medidas[1]` swap places through `aux`. Row 0 fails
            // the `> 0` check and stays put. Nothing happens when no cell is selected.
            if (dataGridGB.SelectedCells.Count > 0)
                if (dataGridGB.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaGB aux = ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex] = ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex - 1];
                    ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex - 1] = aux;

                    // The grid is rebuilt from the swapped list, so the numbering in the first
                    // column is regenerated in the new order.
                    atualizaDataGridGB();
                }
        }
        private void buttonAbaixoGB_Click(object sender, EventArgs e)
        {
            // Moves the selected measurement down by one. The last row fails the `< Rows.Count -
            // 1` check: with 3 rows, row 2 is not moved, while row 1 swaps with row 2.
            if (dataGridGB.SelectedCells.Count > 0)
                if (dataGridGB.SelectedCells[0].RowIndex < dataGridGB.Rows.Count - 1)
                {
                    ConfigMedidaGB aux = ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex] = ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex + 1];
                    ensaio.configLGI2000GB.medidas[dataGridGB.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridGB();
                }
        }

        /// <summary>
        /// Same up-move as the GB grid: swaps the selected LC measurement with the previous one,
        /// then rebuilds the grid.
        /// </summary>
        private void buttonAcimaLC_Click(object sender, EventArgs e)
        {
            if (dataGridLC.SelectedCells.Count > 0)
                if (dataGridLC.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaLC aux = ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex] = ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex - 1];
                    ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridLC();
                }
        }
        /// <summary>
        /// Down-move for LC: swaps the selected row's measurement with the next one, unless it is
        /// the last row.
        /// </summary>
        private void buttonAbaixoLC_Click(object sender, EventArgs e)
        {
            if (dataGridLC.SelectedCells.Count > 0)
                if (dataGridLC.SelectedCells[0].RowIndex < dataGridLC.Rows.Count - 1)
                {
                    ConfigMedidaLC aux = ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex] = ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex + 1];
                    ensaio.configLGI2000LC.medidas[dataGridLC.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridLC();
                }
        }


        /// <summary>
        /// Up-move for LGI2000 IR; the `tipo` and `r_max` labels are recalculated during the
        /// refresh.
        /// </summary>
        private void buttonAcimaIR_Click(object sender, EventArgs e)
        {
            if (dataGridIR.SelectedCells.Count > 0)
                if (dataGridIR.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaIR aux = ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex] = ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex - 1];
                    ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridIR();
                }
        }
        /// <summary>
        /// Down-move for LGI2000 IR; it is skipped for the last row.
        /// </summary>
        private void buttonAbaixoIR_Click(object sender, EventArgs e)
        {
            if (dataGridIR.SelectedCells.Count > 0)
                if (dataGridIR.SelectedCells[0].RowIndex < dataGridIR.Rows.Count - 1)
                {
                    ConfigMedidaIR aux = ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex] = ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex + 1];
                    ensaio.configLGI2000IR.medidas[dataGridIR.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridIR();
                }
        }


        /// <summary>
        /// Up-move for LGI2000 TF. The refresh also rewrites the column 4, 7 and 8 headers from
        /// `formaControle`.
        /// </summary>
        private void buttonAcimaTF_Click(object sender, EventArgs e)
        {
            if (dataGridTF.SelectedCells.Count > 0)
                if (dataGridTF.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaTF aux = ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex] = ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex - 1];
                    ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridTF();
                }
        }
        /// <summary>
        /// Down-move for LGI2000 TF; it is skipped for the last row.
        /// </summary>
        private void buttonAbaixoTF_Click(object sender, EventArgs e)
        {
            if (dataGridTF.SelectedCells.Count > 0)
                if (dataGridTF.SelectedCells[0].RowIndex < dataGridTF.Rows.Count - 1)
                {
                    ConfigMedidaTF aux = ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex];
                    ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex] = ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex + 1];
                    ensaio.configLGI2000TF.medidas[dataGridTF.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridTF();
                }
        }

        /// <summary>
        /// Up-move for HGI7000 HP: swaps the selected measurement with the previous one, then
        /// rebuilds the grid.
        /// </summary>
        private void buttonHGI7000HPAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000HP.SelectedCells.Count > 0)
                if (dataGridHGI7000HP.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHGI7000HP aux = ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex] = ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex - 1];
                    ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHGI7000HP();
                }
        }
        /// <summary>
        /// Down-move for HGI7000 HP; it is skipped for the last row.
        /// </summary>
        private void buttonHGI7000HPAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000HP.SelectedCells.Count > 0)
                if (dataGridHGI7000HP.SelectedCells[0].RowIndex < dataGridHGI7000HP.Rows.Count - 1)
                {
                    ConfigMedidaHGI7000HP aux = ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex] = ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex + 1];
                    ensaio.configHGI7000HP.medidas[dataGridHGI7000HP.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHGI7000HP();
                }
        }

        /// <summary>
        /// Up-move for HGI7000 GB: swaps the selected measurement with the previous one, then
        /// rebuilds the grid.
        /// </summary>
        private void buttonHGI7000GBAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000GB.SelectedCells.Count > 0)
                if (dataGridHGI7000GB.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHGI7000GB aux = ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex] = ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex - 1];
                    ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHGI7000GB();
                }
        }
        /// <summary>
        /// Down-move for HGI7000 GB; it is skipped for the last row.
        /// </summary>
        private void buttonHGI7000GBAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000GB.SelectedCells.Count > 0)
                if (dataGridHGI7000GB.SelectedCells[0].RowIndex < dataGridHGI7000GB.Rows.Count - 1)
                {
                    ConfigMedidaHGI7000GB aux = ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex] = ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex + 1];
                    ensaio.configHGI7000GB.medidas[dataGridHGI7000GB.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHGI7000GB();
                }
        }

        /// <summary>
        /// Up-move for HGI7000 LC. Its refresh puts the current cell and scroll position back at
        /// the same indexes, so after the swap that position holds the measurement that was moved
        /// down.
        /// </summary>
        private void buttonHGI7000LCAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000LC.SelectedCells.Count > 0)
                if (dataGridHGI7000LC.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHGI7000LC aux = ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex] = ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex - 1];
                    ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHGI7000LC();
                }
        }
        /// <summary>
        /// Down-move for HGI7000 LC; it is skipped for the last row. After the refresh, the
        /// restored row index shows the measurement that moved up into it.
        /// </summary>
        private void buttonHGI7000LCAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000LC.SelectedCells.Count > 0)
                if (dataGridHGI7000LC.SelectedCells[0].RowIndex < dataGridHGI7000LC.Rows.Count - 1)
                {
                    ConfigMedidaHGI7000LC aux = ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex] = ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex + 1];
                    ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHGI7000LC();
                }
        }

        /// <summary>
        /// Up-move for HG371 HP: swaps the selected measurement with the previous one, then
        /// rebuilds the grid.
        /// </summary>
        private void buttonHG371HPAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHG371HP.SelectedCells.Count > 0)
                if (dataGridHG371HP.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHG371HP aux = ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex];
                    ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex] = ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex - 1];
                    ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHG371HP();
                }
        }
        /// <summary>
        /// Down-move for HG371 HP; it is skipped for the last row.
        /// </summary>
        private void buttonHG371HPAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHG371HP.SelectedCells.Count > 0)
                if (dataGridHG371HP.SelectedCells[0].RowIndex < dataGridHG371HP.Rows.Count - 1)
                {
                    ConfigMedidaHG371HP aux = ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex];
                    ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex] = ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex + 1];
                    ensaio.configHG371HP.medidas[dataGridHG371HP.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHG371HP();
                }
        }

        /// <summary>
        /// Up-move for HG371 GB: swaps the selected measurement with the previous one, then
        /// rebuilds the grid.
        /// </summary>
        private void buttonHG371GBAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHG371GB.SelectedCells.Count > 0)
                if (dataGridHG371GB.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHG371GB aux = ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex];
                    ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex] = ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex - 1];
                    ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHG371GB();
                }
        }
        /// <summary>
        /// Down-move for HG371 GB; it is skipped for the last row.
        /// </summary>
        private void buttonHG371GBAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHG371GB.SelectedCells.Count > 0)
                if (dataGridHG371GB.SelectedCells[0].RowIndex < dataGridHG371GB.Rows.Count - 1)
                {
                    ConfigMedidaHG371GB aux = ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex];
                    ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex] = ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex + 1];
                    ensaio.configHG371GB.medidas[dataGridHG371GB.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHG371GB();
                }
        }

        /// <summary>
        /// Up-move for HG371 TF: swaps the selected measurement with the previous one, then
        /// rebuilds the grid.
        /// </summary>
        private void buttonHG371TFAcima_Click(object sender, EventArgs e)
        {
            if (dataGridHG371TF.SelectedCells.Count > 0)
                if (dataGridHG371TF.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHG371TF aux = ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex];
                    ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex] = ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex - 1];
                    ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex - 1] = aux;

                    atualizaDataGridHG371TF();
                }
        }
        /// <summary>
        /// Down-move for HG371 TF; it is skipped for the last row. As with the other grids, the
        /// selection is cleared by the refresh and must be made again before the next move.
        /// </summary>
        private void buttonHG371TFAbaixo_Click(object sender, EventArgs e)
        {
            if (dataGridHG371TF.SelectedCells.Count > 0)
                if (dataGridHG371TF.SelectedCells[0].RowIndex < dataGridHG371TF.Rows.Count - 1)
                {
                    ConfigMedidaHG371TF aux = ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex];
                    ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex] = ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex + 1];
                    ensaio.configHG371TF.medidas[dataGridHG371TF.SelectedCells[0].RowIndex + 1] = aux;

                    atualizaDataGridHG371TF();
                }
        }
    }
}
