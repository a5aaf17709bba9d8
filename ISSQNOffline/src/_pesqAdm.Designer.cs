namespace ISSQNOffline
{
    partial class _pesqAdm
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtpesq = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // clsbtnPesquisar
            // 
            this.clsbtnPesquisar.Click += new System.EventHandler(this.clsbtnPesquisar_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(8, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(978, 475);
            this.dataGridView1.TabIndex = 51;
            // 
            // txtpesq
            // 
            this.txtpesq.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtpesq.Location = new System.Drawing.Point(65, 56);
            this.txtpesq.MaxLength = 60;
            this.txtpesq.Name = "txtpesq";
            this.txtpesq.Size = new System.Drawing.Size(448, 20);
            this.txtpesq.TabIndex = 1;
            this.txtpesq.TextChanged += new System.EventHandler(this.txtpesq_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Pesquisar";
            // 
            // _pesqAdm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(992, 567);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtpesq);
            this.Controls.Add(this.dataGridView1);
            this.Name = "_pesqAdm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.pesqPrs_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.txtpesq, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtpesq;
        private System.Windows.Forms.Label label2;
    }
}
