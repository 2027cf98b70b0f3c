namespace editor
{
    partial class FormMedidaHGI7000LC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxDMT1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonEliminar = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxInicioAuto = new System.Windows.Forms.CheckBox();
            this.checkBoxS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxS5 = new System.Windows.Forms.CheckBox();
            this.checkBoxS9 = new System.Windows.Forms.CheckBox();
            this.checkBoxS7 = new System.Windows.Forms.CheckBox();
            this.checkBoxS13 = new System.Windows.Forms.CheckBox();
            this.checkBoxS12 = new System.Windows.Forms.CheckBox();
            this.checkBoxS10 = new System.Windows.Forms.CheckBox();
            this.comboBoxDMT2 = new System.Windows.Forms.ComboBox();
            this.numericUpDownTempo1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTempo2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCCmax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCAmax = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownCCmin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCAmin = new System.Windows.Forms.NumericUpDown();
            this.controlInstrucaoImagemObs1 = new editor.ControlInstrucaoImagemObs();
            this.buttonModExt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCCmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCAmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCCmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCAmin)).BeginInit();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(138, 229);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 54;
            this.label10.Text = "DMT2:";
            // 
            // comboBoxDMT1
            // 
            this.comboBoxDMT1.FormattingEnabled = true;
            this.comboBoxDMT1.Items.AddRange(new object[] {
            "T1",
            "Bdm1",
            "V110"});
            this.comboBoxDMT1.Location = new System.Drawing.Point(184, 199);
            this.comboBoxDMT1.Name = "comboBoxDMT1";
            this.comboBoxDMT1.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDMT1.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(138, 202);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 52;
            this.label8.Text = "DMT1:";
            // 
            // buttonEliminar
            // 
            this.buttonEliminar.Location = new System.Drawing.Point(409, 625);
            this.buttonEliminar.Name = "buttonEliminar";
            this.buttonEliminar.Size = new System.Drawing.Size(75, 23);
            this.buttonEliminar.TabIndex = 19;
            this.buttonEliminar.Text = "Eliminar";
            this.buttonEliminar.UseVisualStyleBackColor = true;
            this.buttonEliminar.Click += new System.EventHandler(this.buttonEliminar_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(212, 625);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 17;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxInicioAuto
            // 
            this.checkBoxInicioAuto.AutoSize = true;
            this.checkBoxInicioAuto.Location = new System.Drawing.Point(184, 13);
            this.checkBoxInicioAuto.Name = "checkBoxInicioAuto";
            this.checkBoxInicioAuto.Size = new System.Drawing.Size(108, 17);
            this.checkBoxInicioAuto.TabIndex = 0;
            this.checkBoxInicioAuto.Text = "Início automático";
            this.checkBoxInicioAuto.UseVisualStyleBackColor = true;
            // 
            // checkBoxS1
            // 
            this.checkBoxS1.AutoSize = true;
            this.checkBoxS1.Location = new System.Drawing.Point(184, 38);
            this.checkBoxS1.Name = "checkBoxS1";
            this.checkBoxS1.Size = new System.Drawing.Size(160, 17);
            this.checkBoxS1.TabIndex = 1;
            this.checkBoxS1.Text = "Chave S1 - neutro desligado";
            this.checkBoxS1.UseVisualStyleBackColor = true;
            this.checkBoxS1.CheckedChanged += new System.EventHandler(this.checkBoxS1_CheckedChanged);
            // 
            // checkBoxS5
            // 
            this.checkBoxS5.AutoSize = true;
            this.checkBoxS5.Location = new System.Drawing.Point(184, 61);
            this.checkBoxS5.Name = "checkBoxS5";
            this.checkBoxS5.Size = new System.Drawing.Size(223, 17);
            this.checkBoxS5.TabIndex = 2;
            this.checkBoxS5.Text = "Chave S5 - polaridade fase/neutro normal";
            this.checkBoxS5.UseVisualStyleBackColor = true;
            this.checkBoxS5.CheckedChanged += new System.EventHandler(this.checkBoxS5_CheckedChanged);
            // 
            // checkBoxS9
            // 
            this.checkBoxS9.AutoSize = true;
            this.checkBoxS9.Location = new System.Drawing.Point(184, 107);
            this.checkBoxS9.Name = "checkBoxS9";
            this.checkBoxS9.Size = new System.Drawing.Size(251, 17);
            this.checkBoxS9.TabIndex = 4;
            this.checkBoxS9.Text = "Chave S9 - V110 polaridade fase/neutro normal";
            this.checkBoxS9.UseVisualStyleBackColor = true;
            this.checkBoxS9.CheckedChanged += new System.EventHandler(this.checkBoxS9_CheckedChanged);
            // 
            // checkBoxS7
            // 
            this.checkBoxS7.AutoSize = true;
            this.checkBoxS7.Location = new System.Drawing.Point(184, 84);
            this.checkBoxS7.Name = "checkBoxS7";
            this.checkBoxS7.Size = new System.Drawing.Size(186, 17);
            this.checkBoxS7.TabIndex = 3;
            this.checkBoxS7.Text = "Chave S7 - aterramento desligado";
            this.checkBoxS7.UseVisualStyleBackColor = true;
            this.checkBoxS7.CheckedChanged += new System.EventHandler(this.checkBoxS7_CheckedChanged);
            // 
            // checkBoxS13
            // 
            this.checkBoxS13.AutoSize = true;
            this.checkBoxS13.Location = new System.Drawing.Point(184, 176);
            this.checkBoxS13.Name = "checkBoxS13";
            this.checkBoxS13.Size = new System.Drawing.Size(205, 17);
            this.checkBoxS13.TabIndex = 7;
            this.checkBoxS13.Text = "Chave S13 - borne Bs13 não aterrado";
            this.checkBoxS13.UseVisualStyleBackColor = true;
            this.checkBoxS13.CheckedChanged += new System.EventHandler(this.checkBoxS13_CheckedChanged);
            // 
            // checkBoxS12
            // 
            this.checkBoxS12.AutoSize = true;
            this.checkBoxS12.Location = new System.Drawing.Point(184, 153);
            this.checkBoxS12.Name = "checkBoxS12";
            this.checkBoxS12.Size = new System.Drawing.Size(205, 17);
            this.checkBoxS12.TabIndex = 6;
            this.checkBoxS12.Text = "Chave S12 - borne Bs12 não aterrado";
            this.checkBoxS12.UseVisualStyleBackColor = true;
            this.checkBoxS12.CheckedChanged += new System.EventHandler(this.checkBoxS12_CheckedChanged);
            // 
            // checkBoxS10
            // 
            this.checkBoxS10.AutoSize = true;
            this.checkBoxS10.Location = new System.Drawing.Point(184, 130);
            this.checkBoxS10.Name = "checkBoxS10";
            this.checkBoxS10.Size = new System.Drawing.Size(205, 17);
            this.checkBoxS10.TabIndex = 5;
            this.checkBoxS10.Text = "Chave S10 - borne Bs10 não aterrado";
            this.checkBoxS10.UseVisualStyleBackColor = true;
            this.checkBoxS10.CheckedChanged += new System.EventHandler(this.checkBoxS10_CheckedChanged);
            // 
            // comboBoxDMT2
            // 
            this.comboBoxDMT2.FormattingEnabled = true;
            this.comboBoxDMT2.Items.AddRange(new object[] {
            "T2",
            "Bdm2"});
            this.comboBoxDMT2.Location = new System.Drawing.Point(184, 226);
            this.comboBoxDMT2.Name = "comboBoxDMT2";
            this.comboBoxDMT2.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDMT2.TabIndex = 9;
            // 
            // numericUpDownTempo1
            // 
            this.numericUpDownTempo1.Location = new System.Drawing.Point(185, 253);
            this.numericUpDownTempo1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTempo1.Name = "numericUpDownTempo1";
            this.numericUpDownTempo1.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTempo1.TabIndex = 10;
            this.numericUpDownTempo1.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numericUpDownTempo2
            // 
            this.numericUpDownTempo2.Location = new System.Drawing.Point(184, 279);
            this.numericUpDownTempo2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTempo2.Name = "numericUpDownTempo2";
            this.numericUpDownTempo2.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTempo2.TabIndex = 11;
            this.numericUpDownTempo2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numericUpDownCCmax
            // 
            this.numericUpDownCCmax.Location = new System.Drawing.Point(184, 332);
            this.numericUpDownCCmax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownCCmax.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownCCmax.Name = "numericUpDownCCmax";
            this.numericUpDownCCmax.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCCmax.TabIndex = 13;
            this.numericUpDownCCmax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numericUpDownCAmax
            // 
            this.numericUpDownCAmax.Location = new System.Drawing.Point(185, 306);
            this.numericUpDownCAmax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownCAmax.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownCAmax.Name = "numericUpDownCAmax";
            this.numericUpDownCAmax.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCAmax.TabIndex = 12;
            this.numericUpDownCAmax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(112, 281);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 68;
            this.label1.Text = "Tempo 2 (s):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(112, 255);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 67;
            this.label2.Text = "Tempo 1 (s):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 332);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 13);
            this.label3.TabIndex = 70;
            this.label3.Text = "Corrente contínua máxima (uA):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 308);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(157, 13);
            this.label5.TabIndex = 69;
            this.label5.Text = "Corrente alternada máxima (uA):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 384);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(155, 13);
            this.label6.TabIndex = 74;
            this.label6.Text = "Corrente contínua mínima (uA):";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 360);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(156, 13);
            this.label7.TabIndex = 73;
            this.label7.Text = "Corrente alternada mínima (uA):";
            // 
            // numericUpDownCCmin
            // 
            this.numericUpDownCCmin.Location = new System.Drawing.Point(183, 384);
            this.numericUpDownCCmin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownCCmin.Name = "numericUpDownCCmin";
            this.numericUpDownCCmin.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCCmin.TabIndex = 15;
            // 
            // numericUpDownCAmin
            // 
            this.numericUpDownCAmin.Location = new System.Drawing.Point(184, 358);
            this.numericUpDownCAmin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownCAmin.Name = "numericUpDownCAmin";
            this.numericUpDownCAmin.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCAmin.TabIndex = 14;
            // 
            // controlInstrucaoImagemObs1
            // 
            this.controlInstrucaoImagemObs1.Location = new System.Drawing.Point(7, 410);
            this.controlInstrucaoImagemObs1.Name = "controlInstrucaoImagemObs1";
            this.controlInstrucaoImagemObs1.Size = new System.Drawing.Size(477, 211);
            this.controlInstrucaoImagemObs1.TabIndex = 16;
            // 
            // buttonModExt
            // 
            this.buttonModExt.Location = new System.Drawing.Point(12, 625);
            this.buttonModExt.Name = "buttonModExt";
            this.buttonModExt.Size = new System.Drawing.Size(75, 23);
            this.buttonModExt.TabIndex = 18;
            this.buttonModExt.Text = "Módulo ext.";
            this.buttonModExt.UseVisualStyleBackColor = true;
            this.buttonModExt.Click += new System.EventHandler(this.buttonModExt_Click);
            // 
            // FormMedidaHGI7000LC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 660);
            this.Controls.Add(this.buttonModExt);
            this.Controls.Add(this.controlInstrucaoImagemObs1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDownCCmin);
            this.Controls.Add(this.numericUpDownCAmin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownCCmax);
            this.Controls.Add(this.numericUpDownCAmax);
            this.Controls.Add(this.numericUpDownTempo2);
            this.Controls.Add(this.numericUpDownTempo1);
            this.Controls.Add(this.comboBoxDMT2);
            this.Controls.Add(this.checkBoxS13);
            this.Controls.Add(this.checkBoxS12);
            this.Controls.Add(this.checkBoxS10);
            this.Controls.Add(this.checkBoxS9);
            this.Controls.Add(this.checkBoxS7);
            this.Controls.Add(this.checkBoxS5);
            this.Controls.Add(this.checkBoxS1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBoxDMT1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonEliminar);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxInicioAuto);
            this.Name = "FormMedidaHGI7000LC";
            this.Text = "FormHGI7000LC";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTempo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCCmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCAmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCCmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCAmin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxDMT1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonEliminar;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxInicioAuto;
        private System.Windows.Forms.CheckBox checkBoxS1;
        private System.Windows.Forms.CheckBox checkBoxS5;
        private System.Windows.Forms.CheckBox checkBoxS9;
        private System.Windows.Forms.CheckBox checkBoxS7;
        private System.Windows.Forms.CheckBox checkBoxS13;
        private System.Windows.Forms.CheckBox checkBoxS12;
        private System.Windows.Forms.CheckBox checkBoxS10;
        private System.Windows.Forms.ComboBox comboBoxDMT2;
        private System.Windows.Forms.NumericUpDown numericUpDownTempo1;
        private System.Windows.Forms.NumericUpDown numericUpDownTempo2;
        private System.Windows.Forms.NumericUpDown numericUpDownCCmax;
        private System.Windows.Forms.NumericUpDown numericUpDownCAmax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownCCmin;
        private System.Windows.Forms.NumericUpDown numericUpDownCAmin;
        private ControlInstrucaoImagemObs controlInstrucaoImagemObs1;
        private System.Windows.Forms.Button buttonModExt;
    }
}
