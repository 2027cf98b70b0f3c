/*
 * Dialog that sets the three switch flags, SF1 to SF3, on a ConfigMedidaHGI7000LC supplied by the
 * caller. The constructor loads the checkboxes from that object. Only OK writes them back, flags
 * form1 as modified and refreshes its HGI7000LC grid; closing any other way leaves the object as
 * it was.
 */
using System;
using System.Windows.Forms;

namespace editor
{
    public class FormMedidaHGI7000LCExt : Form
    {
        private ConfigMedidaHGI7000LC medida;
        private Form1 form1;
        private System.Windows.Forms.CheckBox checkBoxSF1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxSF2;
        private System.Windows.Forms.CheckBox checkBoxSF3;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;

        public FormMedidaHGI7000LCExt(Form1 _form1, ConfigMedidaHGI7000LC _medida)
        {
            InitializeComponent();
            form1 = _form1;
            medida = _medida;

            this.AcceptButton = button1;

            // The designer starts each box checked with the "ligada" text, and the handlers are
            // already wired. A false flag therefore fires CheckedChanged and switches the text to
            // "desligada", while a true flag fires nothing and keeps the designer text.
            checkBoxSF1.Checked = medida.SF1;
            checkBoxSF2.Checked = medida.SF2;
            checkBoxSF3.Checked = medida.SF3;

            this.Text = "Chaves módulo externo";
            CenterToScreen();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            medida.SF1 = checkBoxSF1.Checked;
            medida.SF2 = checkBoxSF2.Checked;
            medida.SF3 = checkBoxSF3.Checked;
            form1.controlModificado = true;

            form1.atualizaDataGridHGI7000LC();
            this.Close();
        }

        /// <summary>
        /// The three handlers keep each label in step with its box, so the text states whether that
        /// phase is switched on or off.
        /// </summary>
        private void checkBoxSF3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSF3.Checked) checkBoxSF3.Text = "Chave SF3 - fase 3 ligada";
            else checkBoxSF3.Text = "Chave SF3 - fase 3 desligada";
        }

        private void checkBoxSF2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSF2.Checked) checkBoxSF2.Text = "Chave SF2 - fase 2 ligada";
            else checkBoxSF2.Text = "Chave SF2 - fase 2 desligada";
        }

        private void checkBoxSF1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSF1.Checked) checkBoxSF1.Text = "Chave SF1 - fase 1 ligada";
            else checkBoxSF1.Text = "Chave SF1 - fase 1 desligada";
        }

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
            this.checkBoxSF1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxSF2 = new System.Windows.Forms.CheckBox();
            this.checkBoxSF3 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxSF1
            // 
            this.checkBoxSF1.AutoSize = true;
            this.checkBoxSF1.Checked = true;
            this.checkBoxSF1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSF1.Location = new System.Drawing.Point(75, 30);
            this.checkBoxSF1.Name = "checkBoxSF1";
            this.checkBoxSF1.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSF1.TabIndex = 1;
            this.checkBoxSF1.Text = "Chave SF1 - fase 1 ligada";
            this.checkBoxSF1.UseVisualStyleBackColor = true;
            this.checkBoxSF1.CheckedChanged += new System.EventHandler(this.checkBoxSF1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Chaves SF1, SF2 e SF3 - Quando presente módulo externo";
            // 
            // checkBoxSF2
            // 
            this.checkBoxSF2.AutoSize = true;
            this.checkBoxSF2.Checked = true;
            this.checkBoxSF2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSF2.Location = new System.Drawing.Point(75, 53);
            this.checkBoxSF2.Name = "checkBoxSF2";
            this.checkBoxSF2.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSF2.TabIndex = 2;
            this.checkBoxSF2.Text = "Chave SF2 - fase 2 ligada";
            this.checkBoxSF2.UseVisualStyleBackColor = true;
            this.checkBoxSF2.CheckedChanged += new System.EventHandler(this.checkBoxSF2_CheckedChanged);
            // 
            // checkBoxSF3
            // 
            this.checkBoxSF3.AutoSize = true;
            this.checkBoxSF3.Checked = true;
            this.checkBoxSF3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSF3.Location = new System.Drawing.Point(75, 76);
            this.checkBoxSF3.Name = "checkBoxSF3";
            this.checkBoxSF3.Size = new System.Drawing.Size(148, 17);
            this.checkBoxSF3.TabIndex = 3;
            this.checkBoxSF3.Text = "Chave SF3 - fase 3 ligada";
            this.checkBoxSF3.UseVisualStyleBackColor = true;
            this.checkBoxSF3.CheckedChanged += new System.EventHandler(this.checkBoxSF3_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(113, 99);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormMedidaHGI7000LCExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 134);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBoxSF3);
            this.Controls.Add(this.checkBoxSF2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxSF1);
            this.Name = "FormMedidaHGI7000LCExt";
            this.Text = "FormMedidaHGI7000LCExt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
