/*
 * Sets up the editor form for the chosen tester model and keeps its test-order choices consistent.
 * Choosing a tester rebuilds the order combo boxes, their labels and the visible tabs. The four
 * order boxes then keep distinct positions: a box that collides with another is moved to a free
 * one, and setting a box to "Não realiza" asks before clearing that test's measurement list.
 * comboBoxOrdemIndexUltimo is written when a drop-down opens and read to undo a refused clear. The
 * rest picks the Excel template and its output option, and reorders, edits and clones measurements
 * held in ensaio.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CONTROLADOR;



namespace editor
{
    public partial class Form1 : Form
    {
        #region Código - Escolha da forma de controle do LGI2000, Escolha das sequencias

        /// <summary>
        /// Switching between power and current control (formaControle POTENCIA or CORRENTE) resets every
        /// functional-test measurement to the full ranges: current 0 to 10 and power 0 to 1000.
        /// Limits set under the other mode are discarded. In a radio group this runs for both the
        /// button being unchecked and the one being checked, so the reset happens twice with the
        /// same values.
        /// </summary>
        private void radioButtonTFPotencia_Corrente_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTFPotencia.Checked)
                ensaio.configLGI2000TF.formaControle = TFFormaControle.POTENCIA;
            else
                ensaio.configLGI2000TF.formaControle = TFFormaControle.CORRENTE;

            foreach (ConfigMedidaTF medidaTF in ensaio.configLGI2000TF.medidas)
            {
                medidaTF.i_min = 0;
                medidaTF.i_max = 10;
                medidaTF.p_min = 0;
                medidaTF.p_max = 1000;
            }
            // Redraws the TF grid so it shows the reset limits rather than values from before the
            // mode change.
            atualizaDataGridTF();
        }

        /// <summary>
        /// Opens the setup wizard that matches the selected tester as a modal dialog. LGI2000 and
        /// LGI3000 share one wizard, and every tester not caught by the first two tests falls to
        /// the HG371 wizard. radioButtonTestador_CheckedChanged shows this button only for HGI7000,
        /// the HG371 group and LGI2000/LGI3000.
        /// </summary>
        private void buttonAssistente_Click(object sender, EventArgs e)
        {
            if (radioButtonTestadorLGI2000.Checked || radioButtonTestadorLGI3000.Checked)
            {
                FormLGI2000Assistente f = new FormLGI2000Assistente(this);
                f.ShowDialog();
            }
            else if (radioButtonTestadorHGI7000.Checked)
            {
                FormHGI7000Assistente f = new FormHGI7000Assistente(this);
                f.ShowDialog();
            }
            else
            {
                FormHG371Assistente f = new FormHG371Assistente(this);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Reacts to a change in comboBoxOrdem1, where index 0 is "Não realiza" and index n is the
        /// nth position. Choosing 0 while configLGI2000GB holds measurements asks whether to delete
        /// them. Refusing restores the index saved when the drop-down opened. Any other index is
        /// checked against the other three boxes, and a box holding the same position is moved to
        /// the first free one.
        /// </summary>
        private void comboBoxOrdemGB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrdem1.SelectedIndex == 0)
            {
                if (ensaio.configLGI2000GB.medidas.Count > 0)
                {
                    if (MessageBox.Show("Eliminar as medidas de GB - Resistência de aterramento?", "Confirmar", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ensaio.configLGI2000GB.medidas.Clear();
                        atualizaDataGridGB();
                    }
                    else
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged again when the index
                        // changes, so a restored non-zero value passes through the duplicate check
                        // in the else branch.
                        comboBoxOrdem1.SelectedIndex = comboBoxOrdemIndexUltimo;
                    }
                }
            }
            else
            {
                // Each reassignment raises that box's own handler, which checks the remaining
                // boxes in turn. Example: boxes at 2, 2, 1, 0 after box 1 changes to 2;
                // procuraOrdemLivre skips 1 and 2 and returns 3, so box 2 becomes 3.
                if (comboBoxOrdem2.SelectedIndex == comboBoxOrdem1.SelectedIndex)
                    comboBoxOrdem2.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem3.SelectedIndex == comboBoxOrdem1.SelectedIndex)
                    comboBoxOrdem3.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem4.SelectedIndex == comboBoxOrdem1.SelectedIndex)
                    comboBoxOrdem4.SelectedIndex = procuraOrdemLivre();
            }
        }

        /// <summary>
        /// Same logic as comboBoxOrdemGB_SelectedIndexChanged, but driven by comboBoxOrdem2 and
        /// clearing configLGI2000LC.
        /// </summary>
        private void comboBoxOrdemLC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrdem2.SelectedIndex == 0)
            {
                if (ensaio.configLGI2000LC.medidas.Count > 0)
                {
                    if (MessageBox.Show("Eliminar as medidas de LC - Corrente de fuga?", "Confirmar", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ensaio.configLGI2000LC.medidas.Clear();
                        atualizaDataGridLC();
                    }
                    else
                    {
                        comboBoxOrdem2.SelectedIndex = comboBoxOrdemIndexUltimo;
                    }

                }
            }
            else
            {
                if (comboBoxOrdem1.SelectedIndex == comboBoxOrdem2.SelectedIndex)
                    comboBoxOrdem1.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem3.SelectedIndex == comboBoxOrdem2.SelectedIndex)
                    comboBoxOrdem3.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem4.SelectedIndex == comboBoxOrdem2.SelectedIndex)
                    comboBoxOrdem4.SelectedIndex = procuraOrdemLivre();
            }
        }


        /// <summary>
        /// Same logic as comboBoxOrdemGB_SelectedIndexChanged, but driven by comboBoxOrdem3 and
        /// clearing configLGI2000IR.
        /// </summary>
        private void comboBoxOrdemIR_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrdem3.SelectedIndex == 0)
            {
                if (ensaio.configLGI2000IR.medidas.Count > 0)
                {
                    if (MessageBox.Show("Eliminar as medidas de IR - resistência de isolação?", "Confirmar", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ensaio.configLGI2000IR.medidas.Clear();
                        atualizaDataGridIR();
                    }
                    else
                    {
                        comboBoxOrdem3.SelectedIndex = comboBoxOrdemIndexUltimo;
                    }
                }
            }
            else
            {
                if (comboBoxOrdem1.SelectedIndex == comboBoxOrdem3.SelectedIndex)
                    comboBoxOrdem1.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem2.SelectedIndex == comboBoxOrdem3.SelectedIndex)
                    comboBoxOrdem2.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem4.SelectedIndex == comboBoxOrdem3.SelectedIndex)
                    comboBoxOrdem4.SelectedIndex = procuraOrdemLivre();

            }

        }


        /// <summary>
        /// Same logic as comboBoxOrdemGB_SelectedIndexChanged, but driven by comboBoxOrdem4 and
        /// clearing configLGI2000TF.
        /// </summary>
        private void comboBoxOrdemTF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxOrdem4.SelectedIndex == 0)
            {

                if (ensaio.configLGI2000TF.medidas.Count > 0)
                {
                    if (MessageBox.Show("Eliminar as medidas de TF - teste funcional?", "Confirmar", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ensaio.configLGI2000TF.medidas.Clear();
                        atualizaDataGridTF();
                    }
                    else
                    {
                        comboBoxOrdem4.SelectedIndex = comboBoxOrdemIndexUltimo;
                    }
                }
            }
            else
            {
                if (comboBoxOrdem1.SelectedIndex == comboBoxOrdem4.SelectedIndex)
                    comboBoxOrdem1.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem2.SelectedIndex == comboBoxOrdem4.SelectedIndex)
                    comboBoxOrdem2.SelectedIndex = procuraOrdemLivre();
                if (comboBoxOrdem3.SelectedIndex == comboBoxOrdem4.SelectedIndex)
                    comboBoxOrdem3.SelectedIndex = procuraOrdemLivre();
            }
        }

        /// <summary>
        /// Records the box's index before the user picks a new one. This is the value the order
        /// handlers restore when the user declines to delete measurements.
        /// </summary>
        private void comboBoxOrdem_DropDown(object sender, EventArgs e)
        {
            comboBoxOrdemIndexUltimo = ((ComboBox)sender).SelectedIndex;
        }

        /// <summary>
        /// Returns the lowest position from 1 to 4 that none of the four order boxes holds. A box
        /// with no items has SelectedIndex -1 and so never blocks a position. Returns 0 ("Não
        /// realiza") when all four are taken. Assigning that 0 sends the box into its handler's
        /// delete-confirmation branch.
        /// </summary>
        private int procuraOrdemLivre()
        {
            for (int i = 1; i <= 4; i++)
            {
                if (comboBoxOrdem1.SelectedIndex != i)
                    if (comboBoxOrdem2.SelectedIndex != i)
                        if (comboBoxOrdem3.SelectedIndex != i)
                            if (comboBoxOrdem4.SelectedIndex != i)
                                return i;
            }
            return 0;
        }

        #endregion

        #region Checkbox Testador 

        /// <summary>
        /// Rebuilds the order section and tabs from scratch for the selected tester, so repeated
        /// runs end in the same layout. Everything is first hidden, emptied or removed, and then
        /// one or more of the blocks below add back what the tester needs. Clearing Items sets
        /// SelectedIndex to -1. Because of this, each later assignment of 0 or 1 is a real change
        /// and raises SelectedIndexChanged.
        /// </summary>
        private void radioButtonTestador_CheckedChanged(object sender, EventArgs e)
        {
            labelOrdem2.Visible = false;
            labelOrdem3.Visible = false;
            labelOrdem4.Visible = false;
            comboBoxOrdem2.Visible = false;
            comboBoxOrdem3.Visible = false;
            comboBoxOrdem4.Visible = false;

            comboBoxOrdem1.Items.Clear();
            comboBoxOrdem2.Items.Clear();
            comboBoxOrdem3.Items.Clear();
            comboBoxOrdem4.Items.Clear();

            buttonAssistente.Visible = false;

            groupBox2.Visible = false;
            groupBox3.Visible = false;
            groupBox4.Visible = false;

            // Removes every tester-specific tab. The blocks below add back only their own tabs, in
            // the order they should appear.
            tabControl1.Controls.Remove(tabPageHGI7000HP);
            tabControl1.Controls.Remove(tabPageHGI7000GB);
            tabControl1.Controls.Remove(tabPageHGI7000LC);
            tabControl1.Controls.Remove(tabPageHGI7000IR);
            tabControl1.Controls.Remove(tabLGI2000GB);
            tabControl1.Controls.Remove(tabLGI2000LC);
            tabControl1.Controls.Remove(tabLGI2000IR);
            tabControl1.Controls.Remove(tabLGI2000TF);
            tabControl1.Controls.Remove(tabPageHG371HP);
            tabControl1.Controls.Remove(tabPageHG371GB);
            tabControl1.Controls.Remove(tabPageHG371TF);

            // HGI7000 uses three ordered tests: box 1 is HP, box 2 is GB and box 3 is LC. Each box
            // offers "Não realiza" plus one position per test.
            if (radioButtonTestadorHGI7000.Checked)
            {
                buttonAssistente.Visible = true;
                groupBoxOrdem.Visible = true;
                labelOrdem2.Visible = true;
                labelOrdem3.Visible = true;
                comboBoxOrdem2.Visible = true;
                comboBoxOrdem3.Visible = true;

                tabControl1.Controls.Add(tabPageHGI7000HP);
                tabControl1.Controls.Add(tabPageHGI7000GB);
                tabControl1.Controls.Add(tabPageHGI7000LC);

                labelOrdem1.Text = "Rigidez dielétrica - HP";
                labelOrdem2.Text = "Resistência de aterramento - GB";
                labelOrdem3.Text = "Corrente de fuga - LC";
                comboBoxOrdem1.Items.Add("Não realiza");
                comboBoxOrdem1.Items.Add("1°");
                comboBoxOrdem1.Items.Add("2°");
                comboBoxOrdem1.Items.Add("3°");
                comboBoxOrdem2.Items.Add("Não realiza");
                comboBoxOrdem2.Items.Add("1°");
                comboBoxOrdem2.Items.Add("2°");
                comboBoxOrdem2.Items.Add("3°");
                comboBoxOrdem3.Items.Add("Não realiza");
                comboBoxOrdem3.Items.Add("1°");
                comboBoxOrdem3.Items.Add("2°");
                comboBoxOrdem3.Items.Add("3°");

                // The assignment runs right to left, so box 3 is set before box 2 and box 1. All
                // three start as "Não realiza".
                comboBoxOrdem1.SelectedIndex = comboBoxOrdem2.SelectedIndex = comboBoxOrdem3.SelectedIndex = 0;

                // With the IR module, a fourth test (IR) appears. Every box gains a "4°" entry so
                // four tests can be ordered, and box 4 starts unused.
                if (checkBoxModuloIR.Checked)
                {
                    labelOrdem4.Visible = true;
                    comboBoxOrdem4.Visible = true;
                    tabControl1.Controls.Add(tabPageHGI7000IR);
                    labelOrdem4.Text = "Resistência de isolamento - IR";
                    comboBoxOrdem1.Items.Add("4°");
                    comboBoxOrdem2.Items.Add("4°");
                    comboBoxOrdem3.Items.Add("4°");
                    comboBoxOrdem4.Items.Add("Não realiza");
                    comboBoxOrdem4.Items.Add("1°");
                    comboBoxOrdem4.Items.Add("2°");
                    comboBoxOrdem4.Items.Add("3°");
                    comboBoxOrdem4.Items.Add("4°");
                    comboBoxOrdem4.SelectedIndex = 0;
                }
            }
            // Single-test testers hide the order group and fill only the box that matches their
            // test, using the HGI7000 layout: box 1 for HP, box 2 for GB, box 3 for LC. Index 1
            // makes that test run first.
            if (radioButtonTestadorHP7100.Checked && !checkBoxModuloIR.Checked)
            {
                groupBoxOrdem.Visible = false;
                tabControl1.Controls.Add(tabPageHGI7000HP);

                comboBoxOrdem1.Items.Add("Não realiza");
                comboBoxOrdem1.Items.Add("1°");
                comboBoxOrdem1.SelectedIndex = 1;
            }
            if (radioButtonTestadorGBT7200.Checked)
            {
                groupBoxOrdem.Visible = false;
                tabControl1.Controls.Add(tabPageHGI7000GB);

                comboBoxOrdem2.Items.Add("Não realiza");
                comboBoxOrdem2.Items.Add("1°");
                comboBoxOrdem2.SelectedIndex = 1;
            }
            if (radioButtonTestadorLCT7300.Checked)
            {
                groupBoxOrdem.Visible = false;
                tabControl1.Controls.Add(tabPageHGI7000LC);

                comboBoxOrdem3.Items.Add("Não realiza");
                comboBoxOrdem3.Items.Add("1°");
                comboBoxOrdem3.SelectedIndex = 1;
            }
            // The HG371 family orders HP in box 1 and GB in box 2. The TF371 and HGF148 variants
            // add TF in box 3 and a third position to each box.
            if (radioButtonTestadorHG371.Checked || radioButtonTestadorHG371TF371.Checked || radioButtonTestadorHGF148.Checked)
            {
                buttonAssistente.Visible = true;
                groupBoxOrdem.Visible = true;
                labelOrdem2.Visible = true;
                comboBoxOrdem2.Visible = true;
                tabControl1.Controls.Add(tabPageHG371HP);
                tabControl1.Controls.Add(tabPageHG371GB);

                labelOrdem1.Text = "Tensão suportável - HP";
                labelOrdem2.Text = "Continuidade de aterramento - GB";
                comboBoxOrdem1.Items.Add("Não realiza");
                comboBoxOrdem1.Items.Add("1°");
                comboBoxOrdem1.Items.Add("2°");
                comboBoxOrdem2.Items.Add("Não realiza");
                comboBoxOrdem2.Items.Add("1°");
                comboBoxOrdem2.Items.Add("2°");

                comboBoxOrdem1.SelectedIndex = comboBoxOrdem2.SelectedIndex = 0;

                if (radioButtonTestadorHG371TF371.Checked || radioButtonTestadorHGF148.Checked)
                {
                    labelOrdem3.Visible = true;
                    comboBoxOrdem3.Visible = true;
                    tabControl1.Controls.Add(tabPageHG371TF);

                    labelOrdem3.Text = "Teste funcional - TF";
                    comboBoxOrdem1.Items.Add("3°");
                    comboBoxOrdem2.Items.Add("3°");
                    comboBoxOrdem3.Items.Add("Não realiza");
                    comboBoxOrdem3.Items.Add("1°");
                    comboBoxOrdem3.Items.Add("2°");
                    comboBoxOrdem3.Items.Add("3°");
                    comboBoxOrdem3.SelectedIndex = 0;
                }
            }
            // LGI2000 and LGI3000 order four tests: GB, LC, IR and TF in boxes 1 to 4. These match
            // the configLGI2000 lists that the order handlers clear. groupBox2 to groupBox4 are
            // shown only for these testers.
            if (radioButtonTestadorLGI2000.Checked || radioButtonTestadorLGI3000.Checked)
            {
                groupBoxOrdem.Visible = true;
                labelOrdem2.Visible = true;
                labelOrdem3.Visible = true;
                labelOrdem4.Visible = true;
                comboBoxOrdem2.Visible = true;
                comboBoxOrdem3.Visible = true;
                comboBoxOrdem4.Visible = true;
                buttonAssistente.Visible = true;
                groupBox2.Visible = true;
                groupBox3.Visible = true;
                groupBox4.Visible = true;
                tabControl1.Controls.Add(tabLGI2000GB);
                tabControl1.Controls.Add(tabLGI2000LC);
                tabControl1.Controls.Add(tabLGI2000IR);
                tabControl1.Controls.Add(tabLGI2000TF);

                labelOrdem1.Text = "Resistência de aterramento - GB";
                labelOrdem2.Text = "Corrente de fuga - LC";
                labelOrdem3.Text = "Resistência de isolamento - IR";
                labelOrdem4.Text = "Teste funcional - TF";
                comboBoxOrdem1.Items.Add("Não realiza");
                comboBoxOrdem1.Items.Add("1°");
                comboBoxOrdem1.Items.Add("2°");
                comboBoxOrdem1.Items.Add("3°");
                comboBoxOrdem1.Items.Add("4°");
                comboBoxOrdem2.Items.Add("Não realiza");
                comboBoxOrdem2.Items.Add("1°");
                comboBoxOrdem2.Items.Add("2°");
                comboBoxOrdem2.Items.Add("3°");
                comboBoxOrdem2.Items.Add("4°");
                comboBoxOrdem3.Items.Add("Não realiza");
                comboBoxOrdem3.Items.Add("1°");
                comboBoxOrdem3.Items.Add("2°");
                comboBoxOrdem3.Items.Add("3°");
                comboBoxOrdem3.Items.Add("4°");
                comboBoxOrdem4.Items.Add("Não realiza");
                comboBoxOrdem4.Items.Add("1°");
                comboBoxOrdem4.Items.Add("2°");
                comboBoxOrdem4.Items.Add("3°");
                comboBoxOrdem4.Items.Add("4°");

                // Each box that changes to 0 here runs its order handler. If the matching
                // configLGI2000 list still holds measurements, the user is asked whether to delete
                // them.
                comboBoxOrdem1.SelectedIndex = comboBoxOrdem2.SelectedIndex = comboBoxOrdem3.SelectedIndex = comboBoxOrdem4.SelectedIndex = 0;
            }
            // HP7100 with the IR module orders two tests, HP in box 1 and IR in box 2, and reuses
            // the HGI7000 HP and IR tabs.
            if (radioButtonTestadorHP7100.Checked && checkBoxModuloIR.Checked)
            {
                groupBoxOrdem.Visible = true;
                labelOrdem2.Visible = true;
                comboBoxOrdem2.Visible = true;
                tabControl1.Controls.Add(tabPageHGI7000HP);
                tabControl1.Controls.Add(tabPageHGI7000IR);

                labelOrdem1.Text = "Rigidez dielétrica - HP";
                labelOrdem2.Text = "Resistência de isolamento - IR";
                comboBoxOrdem1.Items.Add("Não realiza");
                comboBoxOrdem1.Items.Add("1°");
                comboBoxOrdem1.Items.Add("2°");
                comboBoxOrdem2.Items.Add("Não realiza");
                comboBoxOrdem2.Items.Add("1°");
                comboBoxOrdem2.Items.Add("2°");

                comboBoxOrdem1.SelectedIndex = comboBoxOrdem2.SelectedIndex = 0;

            }
        }

        #endregion

        #region Form Excel
        /// <summary>
        /// Lets the user pick an .xlsx template, opening in the "modelos excel" folder beside the
        /// executable. Only the chosen path is stored in the text box, and a cancelled dialog
        /// leaves the previous value.
        /// </summary>
        private void buttonModeloExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Modelo Excel|*.xlsx";
            dlg.Title = "Carregar";
            dlg.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "modelos excel");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxModeloExcel.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Opening the sheet in Excel and converting it to PDF are mutually exclusive. Checking one
        /// unchecks the other, but unchecking one does not check the other.
        /// </summary>
        private void checkBoxExcelAbre_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxExcelAbre.Checked)
                checkBoxExcelConvertePDF.Checked = false;
        }

        /// <summary>
        /// The partner handler runs when this one changes it, but it only acts on a checked box, so
        /// the two never loop.
        /// </summary>
        private void checkBoxExcelConvertePDF_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxExcelConvertePDF.Checked)

                checkBoxExcelAbre.Checked = false;
        }

        #endregion

        #region Clonar medidas

        /// <summary>
        /// Opens the LC measurement cloning dialog modally, passing this form so the dialog can
        /// work on its data.
        /// </summary>
        private void buttonClonar_Click(object sender, EventArgs e)
        {
            FormClonaMedidaLC f = new FormClonaMedidaLC(this);
            f.ShowDialog();
        }

        /// <summary>
        /// Opens the HGI7000 IR measurement dialog with index 0 and the flag true. The double-click
        /// handler passes the clicked row and false instead.
        /// </summary>
        private void buttonNovaMedidaHGI7000IR_Click(object sender, EventArgs e)
        {
            FormMedidaHGI7000IR f = new FormMedidaHGI7000IR(this, 0, true);
            f.ShowDialog();
        }

        /// <summary>
        /// Moves the measurement in the first selected cell's row up one place by swapping it with
        /// the one above, then redraws the grid. Row 0 cannot move up. This relies on grid row n
        /// showing configHGI7000IR.medidas[n].
        /// </summary>
        private void buttonAcimaHGI7000IR_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000IR.SelectedCells.Count > 0)
                if (dataGridHGI7000IR.SelectedCells[0].RowIndex > 0)
                {
                    ConfigMedidaHGI7000IR temp = ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex] = ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex - 1];
                    ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex - 1] = temp;
                    atualizaDataGridHGI7000IR();
                }
        }

        /// <summary>
        /// Mirror of buttonAcimaHGI7000IR_Click: swaps with the next row, and the last grid row
        /// cannot move down.
        /// </summary>
        private void buttonAbaixoHGI7000IR_Click(object sender, EventArgs e)
        {
            if (dataGridHGI7000IR.SelectedCells.Count > 0)
                if (dataGridHGI7000IR.SelectedCells[0].RowIndex < dataGridHGI7000IR.Rows.Count - 1)
                {
                    ConfigMedidaHGI7000IR temp = ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex];
                    ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex] = ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex + 1];
                    ensaio.configHGI7000IR.medidas[dataGridHGI7000IR.SelectedCells[0].RowIndex + 1] = temp;
                    atualizaDataGridHGI7000IR();
                }
        }

        /// <summary>
        /// RowIndex is -1 when the column header is double-clicked. That case is ignored so only a
        /// real measurement row opens the editor.
        /// </summary>
        private void dataGridHGI7000IR_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            FormMedidaHGI7000IR f = new FormMedidaHGI7000IR(this, e.RowIndex, false);
            f.ShowDialog();
        }

        /// <summary>
        /// Inserts a copy of the current LC row's measurement directly after it, so every later
        /// measurement shifts down one place. Example: current row index 2 produces "Clonar a
        /// medida 3 colocando-a a posição 4", and the copy lands at list index 3.
        /// </summary>
        private void buttonClonarMedida_Click(object sender, EventArgs e)
        {
            // Nothing to clone while the LC grid is empty or has no current cell.
            if (dataGridHGI7000LC.CurrentCell == null) return;
            DialogResult dr = MessageBox.Show("Clonar a medida " + (dataGridHGI7000LC.CurrentCell.RowIndex + 1).ToString() + " colocando-a a posição " + (dataGridHGI7000LC.CurrentCell.RowIndex + 2).ToString() + "?", "Clonar medida?", MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                // A new object is filled by Clonar from the selected measurement, so the inserted
                // entry is a separate instance, not a second reference to the same item.
                ConfigMedidaHGI7000LC clone = new ConfigMedidaHGI7000LC();
                clone.Clonar(ensaio.configHGI7000LC.medidas[dataGridHGI7000LC.CurrentCell.RowIndex]);
                ensaio.configHGI7000LC.medidas.Insert(dataGridHGI7000LC.CurrentCell.RowIndex + 1, clone);
                atualizaDataGridHGI7000LC();
            }
        }

        #endregion

        /// <summary>
        /// Redraws the HGI7000 LC grid so the display follows the new state of this check box. The
        /// measurement data itself is not touched here.
        /// </summary>
        private void checkBoxModTrif_CheckedChanged(object sender, EventArgs e)
        {
            atualizaDataGridHGI7000LC();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose. The base call
            // always runs so the form's own handles are freed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
