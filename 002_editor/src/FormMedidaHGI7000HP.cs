using System;
using System.Windows.Forms;

namespace editor
{
	public class FormMedidaHGI7000HP : System.Windows.Forms.Form
	{

		private System.ComponentModel.IContainer components = null;

        public FormMedidaHGI7000HP(Form1 _form1, int medidaIndex, bool _nova)
        {
            // Controls are created here, so every Value below can only be set after this call.
            InitializeComponent();
            form1 = _form1;
            nova = _nova;
            index = medidaIndex;
            this.AcceptButton = this.buttonOK;
            if (nova) medida = new ConfigMedidaHGI7000HP();
            else medida = form1.ensaio.configHGI7000HP.medidas[index];
            // Order matters because each voltage assignment fires ValueChanged. Setting v first
            // pulls vI and vF down to it. A stored vI or vF above v then raises v, so the dialog
            // can show and save a v different from the stored one.
            numericUpDownTempo.Value = medida.tempo;
            numericUpDownTensao.Value = medida.v;
            numericUpDownTensaoI.Value = medida.vI;
            numericUpDownTensaoF.Value = medida.vF;
            numericUpDownTempoS.Value = medida.tempoS;
            numericUpDownTempoD.Value = medida.tempoD;
            numericUpDownImax.Value = medida.imax;
            numericUpDownImin.Value = medida.imin;

            // 60 selects index 0, 50 selects 1, and anything else selects 2 ("CC"), which OK saves
            // as 0. Setting SelectedIndex fires comboBoxFreq_SelectedIndexChanged, so a measure
            // opening on "CC" lowers the maxima to 4000, clamps the voltages and shows the warning
            // while the dialog is being built.
            if (medida.freq == 60) comboBoxFreq.SelectedIndex = 0;
            else if (medida.freq == 50) comboBoxFreq.SelectedIndex = 1;
            else comboBoxFreq.SelectedIndex = 2;

            medida.preencheControles(controlInstrucaoImagemObs1, checkBoxInicioAuto, form1.checkBoxScanner.Checked);
            if (nova)
            {
                // Hiding Eliminar keeps RemoveAt(index) from running for a measurement that is not
                // yet in the list.
                buttonEliminar.Visible = false;
                this.Text = "Nova medida HP - rigidez dielétrica";
            }
            else
            {
                this.Text = "Medida HP/" + (medidaIndex + 1).ToString() + " - rigidez dielétrica";
            }
            this.CenterToScreen();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.buttonEliminar = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownTensaoF = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTensaoI = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTensao = new System.Windows.Forms.NumericUpDown();
            this.checkBoxInicioAuto = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownTempoD = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTempoS = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTempo = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownImin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownImax = new System.Windows.Forms.NumericUpDown();
            this.comboBoxFreq = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.controlInstrucaoImagemObs1 = new editor.ControlInstrucaoImagemObs();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensaoF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensaoI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempoD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempoS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImax)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEliminar
            // 
            this.buttonEliminar.Location = new System.Drawing.Point(396, 499);
            this.buttonEliminar.Name = "buttonEliminar";
            this.buttonEliminar.Size = new System.Drawing.Size(75, 23);
            this.buttonEliminar.TabIndex = 12;
            this.buttonEliminar.Text = "Eliminar";
            this.buttonEliminar.UseVisualStyleBackColor = true;
            this.buttonEliminar.Click += new System.EventHandler(this.buttonEliminar_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(200, 499);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Tensão final (V):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Tensão inicial (V):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(116, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Tensão (V):";
            // 
            // numericUpDownTensaoF
            // 
            this.numericUpDownTensaoF.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTensaoF.Location = new System.Drawing.Point(186, 88);
            this.numericUpDownTensaoF.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownTensaoF.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensaoF.Name = "numericUpDownTensaoF";
            this.numericUpDownTensaoF.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTensaoF.TabIndex = 3;
            this.numericUpDownTensaoF.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensaoF.ValueChanged += new System.EventHandler(this.numericUpDownTensaoF_ValueChanged);
            // 
            // numericUpDownTensaoI
            // 
            this.numericUpDownTensaoI.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTensaoI.Location = new System.Drawing.Point(186, 62);
            this.numericUpDownTensaoI.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownTensaoI.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensaoI.Name = "numericUpDownTensaoI";
            this.numericUpDownTensaoI.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTensaoI.TabIndex = 2;
            this.numericUpDownTensaoI.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensaoI.ValueChanged += new System.EventHandler(this.numericUpDownTensaoI_ValueChanged);
            // 
            // numericUpDownTensao
            // 
            this.numericUpDownTensao.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTensao.Location = new System.Drawing.Point(186, 34);
            this.numericUpDownTensao.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownTensao.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensao.Name = "numericUpDownTensao";
            this.numericUpDownTensao.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTensao.TabIndex = 1;
            this.numericUpDownTensao.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownTensao.ValueChanged += new System.EventHandler(this.numericUpDownTensao_ValueChanged);
            // 
            // checkBoxInicioAuto
            // 
            this.checkBoxInicioAuto.AutoSize = true;
            this.checkBoxInicioAuto.Location = new System.Drawing.Point(186, 11);
            this.checkBoxInicioAuto.Name = "checkBoxInicioAuto";
            this.checkBoxInicioAuto.Size = new System.Drawing.Size(108, 17);
            this.checkBoxInicioAuto.TabIndex = 0;
            this.checkBoxInicioAuto.Text = "Início automático";
            this.checkBoxInicioAuto.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(67, 170);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Tempo de descida (s):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(74, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Tempo de subida (s):";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(122, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Tempo (s):";
            // 
            // numericUpDownTempoD
            // 
            this.numericUpDownTempoD.Location = new System.Drawing.Point(186, 168);
            this.numericUpDownTempoD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownTempoD.Name = "numericUpDownTempoD";
            this.numericUpDownTempoD.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTempoD.TabIndex = 6;
            // 
            // numericUpDownTempoS
            // 
            this.numericUpDownTempoS.Location = new System.Drawing.Point(186, 142);
            this.numericUpDownTempoS.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownTempoS.Name = "numericUpDownTempoS";
            this.numericUpDownTempoS.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTempoS.TabIndex = 5;
            this.numericUpDownTempoS.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numericUpDownTempo
            // 
            this.numericUpDownTempo.Location = new System.Drawing.Point(186, 114);
            this.numericUpDownTempo.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownTempo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTempo.Name = "numericUpDownTempo";
            this.numericUpDownTempo.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTempo.TabIndex = 4;
            this.numericUpDownTempo.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(69, 222);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "Corrente mínima (mA):";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(66, 196);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Corrente máxima (mA):";
            // 
            // numericUpDownImin
            // 
            this.numericUpDownImin.DecimalPlaces = 2;
            this.numericUpDownImin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownImin.Location = new System.Drawing.Point(186, 220);
            this.numericUpDownImin.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownImin.Name = "numericUpDownImin";
            this.numericUpDownImin.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownImin.TabIndex = 8;
            // 
            // numericUpDownImax
            // 
            this.numericUpDownImax.DecimalPlaces = 2;
            this.numericUpDownImax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownImax.Location = new System.Drawing.Point(186, 194);
            this.numericUpDownImax.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownImax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownImax.Name = "numericUpDownImax";
            this.numericUpDownImax.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownImax.TabIndex = 7;
            this.numericUpDownImax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // comboBoxFreq
            // 
            this.comboBoxFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFreq.FormattingEnabled = true;
            this.comboBoxFreq.Items.AddRange(new object[] {
            "60",
            "50",
            "CC"});
            this.comboBoxFreq.Location = new System.Drawing.Point(185, 246);
            this.comboBoxFreq.Name = "comboBoxFreq";
            this.comboBoxFreq.Size = new System.Drawing.Size(121, 21);
            this.comboBoxFreq.TabIndex = 9;
            this.comboBoxFreq.SelectedIndexChanged += new System.EventHandler(this.comboBoxFreq_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(94, 249);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 31;
            this.label10.Text = "Frequência (Hz):";
            // 
            // controlInstrucaoImagemObs1
            // 
            this.controlInstrucaoImagemObs1.Location = new System.Drawing.Point(12, 282);
            this.controlInstrucaoImagemObs1.Name = "controlInstrucaoImagemObs1";
            this.controlInstrucaoImagemObs1.Size = new System.Drawing.Size(459, 211);
            this.controlInstrucaoImagemObs1.TabIndex = 10;
            // 
            // FormMedidaHGI7000HP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 531);
            this.Controls.Add(this.controlInstrucaoImagemObs1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBoxFreq);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numericUpDownImin);
            this.Controls.Add(this.numericUpDownImax);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDownTempoD);
            this.Controls.Add(this.numericUpDownTempoS);
            this.Controls.Add(this.numericUpDownTempo);
            this.Controls.Add(this.buttonEliminar);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownTensaoF);
            this.Controls.Add(this.numericUpDownTensaoI);
            this.Controls.Add(this.numericUpDownTensao);
            this.Controls.Add(this.checkBoxInicioAuto);
            this.Name = "FormMedidaHGI7000HP";
            this.Text = "Medida de rigidez dielétrica - HP";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensaoF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensaoI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTensao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempoD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempoS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private ConfigMedidaHGI7000HP medida;
        private int index;
        private bool nova;
        private Form1 form1;

        private System.Windows.Forms.Button buttonEliminar;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownTensaoF;
        private System.Windows.Forms.NumericUpDown numericUpDownTensaoI;
        private System.Windows.Forms.NumericUpDown numericUpDownTensao;
        private System.Windows.Forms.CheckBox checkBoxInicioAuto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownTempoD;
        private System.Windows.Forms.NumericUpDown numericUpDownTempoS;
        private System.Windows.Forms.NumericUpDown numericUpDownTempo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownImin;
        private System.Windows.Forms.NumericUpDown numericUpDownImax;
        private System.Windows.Forms.ComboBox comboBoxFreq;
        private System.Windows.Forms.Label label10;
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            medida.v = (int)numericUpDownTensao.Value;
            medida.vI = (int)numericUpDownTensaoI.Value;
            medida.vF = (int)numericUpDownTensaoF.Value;
            medida.tempo = (int)numericUpDownTempo.Value;
            medida.tempoS = (int)numericUpDownTempoS.Value;
            medida.tempoD = (int)numericUpDownTempoD.Value;
            medida.imax = numericUpDownImax.Value;
            medida.imin = numericUpDownImin.Value;
            // "CC" is not numeric, so index 2 is stored as frequency 0. Indices 0 and 1 parse the
            // item text.
            if (comboBoxFreq.SelectedIndex < 2) medida.freq = Convert.ToInt32(comboBoxFreq.Items[comboBoxFreq.SelectedIndex].ToString());
            else medida.freq = 0;
            medida.extraiControles(controlInstrucaoImagemObs1, checkBoxInicioAuto);
            if (nova)
            {
                form1.ensaio.configHGI7000HP.medidas.Add(medida);
            }
            form1.controlModificado = true;
            form1.atualizaDataGridHGI7000HP();
            Close();
        }

        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            form1.ensaio.configHGI7000HP.medidas.RemoveAt(index);
            form1.atualizaDataGridHGI7000HP();
            form1.controlModificado = true;
            Close();
        }

        /// <summary>
        /// Keeps both start and final voltage at or below v. These assignments fire their own
        /// handlers, but after clamping the values are equal, so they do not raise v again.
        /// </summary>
        private void numericUpDownTensao_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownTensaoF.Value > numericUpDownTensao.Value) numericUpDownTensaoF.Value = numericUpDownTensao.Value;
            if (numericUpDownTensaoI.Value > numericUpDownTensao.Value) numericUpDownTensaoI.Value = numericUpDownTensao.Value;
        }

        private void numericUpDownTensaoI_ValueChanged(object sender, EventArgs e)
        {
            // Raising vI above v drags v up, e.g. v 1000 with vI 1200 gives v 1200. The v handler
            // then leaves a vF of 1200 or less unchanged.
            if (numericUpDownTensaoI.Value > numericUpDownTensao.Value) numericUpDownTensao.Value = numericUpDownTensaoI.Value;
        }

        private void numericUpDownTensaoF_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownTensaoF.Value > numericUpDownTensao.Value) numericUpDownTensao.Value = numericUpDownTensaoF.Value;
        }

        private void comboBoxFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is "CC": all three maxima drop to 4000 and values above it are brought down.
            if (comboBoxFreq.SelectedIndex == 2)
            {
                numericUpDownTensao.Maximum = 4000;
                numericUpDownTensaoI.Maximum = 4000;
                numericUpDownTensaoF.Maximum = 4000;
                if (numericUpDownTensao.Value > 4000) numericUpDownTensao.Value = 4000;
                if (numericUpDownTensaoI.Value > 4000) numericUpDownTensaoI.Value = 4000;
                if (numericUpDownTensaoF.Value > 4000) numericUpDownTensaoF.Value = 4000;
                MessageBox.Show("Foi definida uma medida em tensão contínua, assegure-se que o equipamento de ensaio tem o módulo para tensão contínua.",
                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Back on AC the maxima return to 5000. Values lowered while on "CC" stay as they
                // are.
                numericUpDownTensao.Maximum = 5000;
                numericUpDownTensaoI.Maximum = 5000;
                numericUpDownTensaoF.Maximum = 5000;
            }
        }
	}
}
