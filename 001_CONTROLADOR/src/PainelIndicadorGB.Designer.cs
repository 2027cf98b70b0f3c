using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    partial class PainelIndicadorGB {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.table1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitulo = new System.Windows.Forms.Label();
            this.labelResistencia = new System.Windows.Forms.Label();
            this.labelCorrente = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.table1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.table1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // table1
            // 
            this.table1.ColumnCount = 2;
            this.table1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.table1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.table1.Controls.Add(this.labelTitulo, 0, 0);
            this.table1.Controls.Add(this.labelStatus, 1, 1);
            this.table1.Controls.Add(this.labelCorrente, 0, 2);
            this.table1.Controls.Add(this.labelResistencia, 0, 3);
            this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table1.Location = new System.Drawing.Point(3, 16);
            this.table1.Name = "table1";
            this.table1.RowCount = 4;
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table1.Size = new System.Drawing.Size(309, 112);
            this.table1.TabIndex = 20;
            // 
            // labelTitulo
            // 
            this.labelTitulo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTitulo.AutoSize = true;
            this.table1.SetColumnSpan(this.labelTitulo, 2);
            this.labelTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo.Location = new System.Drawing.Point(39, 1);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(231, 20);
            this.labelTitulo.TabIndex = 11;
            this.labelTitulo.Text = "Resistência de aterramento";
            // 
            // labelResistencia
            // 
            this.labelResistencia.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelResistencia.BackColor = System.Drawing.Color.White;
            this.labelResistencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelResistencia.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResistencia.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelResistencia.Location = new System.Drawing.Point(52, 79);
            this.labelResistencia.Name = "labelResistencia";
            this.labelResistencia.Size = new System.Drawing.Size(111, 30);
            this.labelResistencia.TabIndex = 12;
            this.labelResistencia.Text = "     ";
            this.labelResistencia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCorrente
            // 
            this.labelCorrente.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelCorrente.BackColor = System.Drawing.Color.White;
            this.labelCorrente.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCorrente.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCorrente.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelCorrente.Location = new System.Drawing.Point(52, 45);
            this.labelCorrente.Name = "labelCorrente";
            this.labelCorrente.Size = new System.Drawing.Size(112, 30);
            this.labelCorrente.TabIndex = 13;
            this.labelCorrente.Text = "     ";
            this.labelCorrente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.AutoSize = true;
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Location = new System.Drawing.Point(219, 22);
            this.labelStatus.Name = "labelStatus";
            this.table1.SetRowSpan(this.labelStatus, 3);
            this.labelStatus.Size = new System.Drawing.Size(87, 90);
            this.labelStatus.TabIndex = 15;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PainelIndicadorGB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PainelIndicadorGB";
            this.Size = new System.Drawing.Size(315, 131);
            this.groupBox1.ResumeLayout(false);
            this.table1.ResumeLayout(false);
            this.table1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox groupBox1;
        private TableLayoutPanel table1;
        private Label labelTitulo;
        private Label labelCorrente;
        private Label labelResistencia;
        private Label labelStatus;
    }
}
