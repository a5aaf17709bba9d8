using System;
using System.Windows.Forms;

namespace ClassFenteTro {
    /// <summary>
    /// Base das telas de consulta: uma faixa de cabeçalho com o contribuinte (setEmp) e o título
    /// (setTit), o botão Pesquisar, que cada tela liga à sua busca, e o Fechar.
    /// </summary>
    public class clsConsulta : Form {

        protected System.Windows.Forms.Button clsbtnPesquisar;
        protected System.Windows.Forms.Button clsbtnFechar;
        private System.Windows.Forms.Panel clspnlTopo;
        private System.Windows.Forms.Label clslblTit;
        private System.Windows.Forms.Label clslblEmp;

        public clsConsulta() {
            clsInitializeComponent();
        }

        public void setEmp(string emp) {
            clslblEmp.Text = emp;
        }

        public void setTit(string tit) {
            clslblTit.Text = tit;
            this.Text = tit;
        }

        // As grades das telas são só de leitura: sem a linha de inclusão, como o .NET as mostra
        // (no Mono essa linha desarruma a grade ligada a um DataTable que é preenchido depois).
        protected override void OnControlAdded(ControlEventArgs e) {
            if (e.Control is DataGridView) ((DataGridView)e.Control).AllowUserToAddRows = false;
            base.OnControlAdded(e);
        }

        // As consultas se fecham com Dispose() no duplo clique da grade. No Mono a grade ainda usa a
        // janela depois do evento, e o dono de um ShowDialog ficaria desabilitado: aqui a janela
        // some na hora, é descartada na volta do laço de mensagens e devolve o dono habilitado,
        // como no .NET.
        protected override void Dispose(bool disposing) {
            if (disposing && IsHandleCreated && Visible) {
                Hide();
                BeginInvoke(new MethodInvoker(Dispose));
                return;
            }
            Form dono = Owner;
            base.Dispose(disposing);
            if (disposing && dono != null) dono.Enabled = true;
        }

        private void clsbtnFechar_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void clsInitializeComponent() {
            this.clsbtnPesquisar = new System.Windows.Forms.Button();
            this.clsbtnFechar = new System.Windows.Forms.Button();
            this.clspnlTopo = new System.Windows.Forms.Panel();
            this.clslblTit = new System.Windows.Forms.Label();
            this.clslblEmp = new System.Windows.Forms.Label();
            this.clspnlTopo.SuspendLayout();
            this.SuspendLayout();
            // 
            // clsbtnPesquisar
            // 
            this.clsbtnPesquisar.Location = new System.Drawing.Point(776, 12);
            this.clsbtnPesquisar.Name = "clsbtnPesquisar";
            this.clsbtnPesquisar.Size = new System.Drawing.Size(100, 30);
            this.clsbtnPesquisar.TabIndex = 90;
            this.clsbtnPesquisar.Text = "Pesquisar";
            this.clsbtnPesquisar.UseVisualStyleBackColor = true;
            // 
            // clsbtnFechar
            // 
            this.clsbtnFechar.Location = new System.Drawing.Point(882, 12);
            this.clsbtnFechar.Name = "clsbtnFechar";
            this.clsbtnFechar.Size = new System.Drawing.Size(100, 30);
            this.clsbtnFechar.TabIndex = 91;
            this.clsbtnFechar.Text = "Fechar";
            this.clsbtnFechar.UseVisualStyleBackColor = true;
            this.clsbtnFechar.Click += new System.EventHandler(this.clsbtnFechar_Click);
            // 
            // clslblTit
            // 
            this.clslblTit.AutoSize = true;
            this.clslblTit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.clslblTit.ForeColor = System.Drawing.Color.White;
            this.clslblTit.Location = new System.Drawing.Point(8, 6);
            this.clslblTit.Name = "clslblTit";
            // 
            // clslblEmp
            // 
            this.clslblEmp.AutoSize = true;
            this.clslblEmp.ForeColor = System.Drawing.Color.White;
            this.clslblEmp.Location = new System.Drawing.Point(10, 32);
            this.clslblEmp.Name = "clslblEmp";
            // 
            // clspnlTopo
            // 
            this.clspnlTopo.BackColor = System.Drawing.Color.SteelBlue;
            this.clspnlTopo.Controls.Add(this.clslblTit);
            this.clspnlTopo.Controls.Add(this.clslblEmp);
            this.clspnlTopo.Location = new System.Drawing.Point(0, 0);
            this.clspnlTopo.Name = "clspnlTopo";
            this.clspnlTopo.Size = new System.Drawing.Size(992, 52);
            // 
            // clsConsulta
            // 
            this.ClientSize = new System.Drawing.Size(992, 567);
            this.Controls.Add(this.clsbtnFechar);
            this.Controls.Add(this.clsbtnPesquisar);
            this.Controls.Add(this.clspnlTopo);
            this.Name = "clsConsulta";
            this.clspnlTopo.ResumeLayout(false);
            this.clspnlTopo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
