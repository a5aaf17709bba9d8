/*
 * Keeps the edit state of a maintenance form and turns button clicks into calls to hooks that the
 * child form overrides. Incluir goes through setIncluir, which sets the buttons and clscmdStatus
 * first, then lets clsStatus arrange the fields and pos_incluir finish. setAlterar follows the
 * same order; no button in the base calls it, so it is called from outside the base when a record
 * is opened. Gravar runs pre_gravar and then clsGravar, and only a true from both returns the form
 * to CANC. clscmdStatus is shared with the child, which can read it inside clsGravar to tell an
 * inclusion, alteration or exclusion apart.
 */
using System;
using System.Windows.Forms;

namespace ClassFenteTro {
    /// <summary>
    /// Base das telas de cadastro. clscmdStatus guarda o estado: "CANC" (nada em edição), "INC"
    /// (inclusão), "ALT" (alteração) ou "EXC" (exclusão). A tela filha responde pelos ganchos:
    /// clsStatus prepara os campos de cada estado, pre_gravar valida, clsGravar grava conforme o
    /// estado e pos_incluir / pos_alterar completam a entrada em inclusão e alteração.
    /// </summary>
    public class clsDados : Form {

        protected System.Windows.Forms.Button clsbtnIncluir;
        protected System.Windows.Forms.Button clsbtnGravar;
        protected System.Windows.Forms.Button clsbtnCancelar;
        protected System.Windows.Forms.Button clsbtnExcluir;
        protected System.Windows.Forms.Button clsbtnFechar;
        private System.Windows.Forms.Panel clspnlTopo;
        private System.Windows.Forms.Label clslblTit;
        private System.Windows.Forms.Label clslblEmp;

        /// <summary>
        /// Starts as CANC. It is public, so code can assign it directly, but doing so doesn't touch
        /// the buttons; only clsBotoes keeps the two in step.
        /// </summary>
        public string clscmdStatus = "CANC";

        public clsDados() {
            clsInitializeComponent();
        }

        /// <summary>
        /// The default accepts everything, so a child that doesn't override it goes straight to
        /// clsGravar.
        /// </summary>
        public virtual bool pre_gravar() { return true; }

        public virtual void clsStatus(string opc) { }

        /// <summary>
        /// With no override, Gravar has no visible effect: the false keeps the form in INC or ALT.
        /// </summary>
        public virtual bool clsGravar() { return false; }

        /// <summary>
        /// setIncluir and setAlterar ignore the bool that these return, so a false here doesn't
        /// undo the state change already made.
        /// </summary>
        public virtual bool pos_incluir() { return true; }

        public virtual bool pos_alterar() { return true; }

        public void setEmp(string emp) {
            clslblEmp.Text = emp;
        }

        public void setTit(string tit) {
            clslblTit.Text = tit;
            this.Text = tit;
        }

        public void setCancelar() {
            // Buttons and clscmdStatus change before clsStatus runs, so the hook already sees the
            // new state.
            clsBotoes("CANC");
            clsStatus("CANC");
        }

        public void setIncluir() {
            clsBotoes("INC");
            clsStatus("INC");
            pos_incluir();
        }

        public void setAlterar() {
            clsBotoes("ALT");
            clsStatus("ALT");
            pos_alterar();
        }

        // Gravar só existe em inclusão e alteração; Excluir, com um registro aberto.
        private void clsBotoes(string opc) {
            clscmdStatus = opc;
            // For example, opc "ALT" enables Gravar, Cancelar and Excluir and disables Incluir;
            // "INC" gives the same result with Excluir off; "CANC" enables only Incluir.
            clsbtnIncluir.Enabled = opc.Equals("CANC");
            clsbtnGravar.Enabled = !opc.Equals("CANC");
            clsbtnCancelar.Enabled = !opc.Equals("CANC");
            clsbtnExcluir.Enabled = opc.Equals("ALT");
        }

        // As grades das telas são só de leitura: sem a linha de inclusão, como o .NET as mostra
        // (no Mono essa linha desarruma a grade ligada a um DataTable que é preenchido depois).
        protected override void OnControlAdded(ControlEventArgs e) {
            if (e.Control is DataGridView) ((DataGridView)e.Control).AllowUserToAddRows = false;
            base.OnControlAdded(e);
        }

        private void clsbtnIncluir_Click(object sender, EventArgs e) {
            setIncluir();
        }

        private void clsbtnGravar_Click(object sender, EventArgs e) {
            // The && stops at a failed pre_gravar, so clsGravar isn't called and the form stays in
            // its edit state with the entered data.
            if (pre_gravar() && clsGravar()) setCancelar();
        }

        private void clsbtnExcluir_Click(object sender, EventArgs e) {
            // Set directly instead of through clsBotoes, so clsGravar sees EXC. setCancelar then
            // runs whether clsGravar returned true or false.
            clscmdStatus = "EXC";
            clsGravar();
            setCancelar();
        }

        private void clsbtnCancelar_Click(object sender, EventArgs e) {
            setCancelar();
        }

        private void clsbtnFechar_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void clsInitializeComponent() {
            this.clsbtnIncluir = new System.Windows.Forms.Button();
            this.clsbtnGravar = new System.Windows.Forms.Button();
            this.clsbtnCancelar = new System.Windows.Forms.Button();
            this.clsbtnExcluir = new System.Windows.Forms.Button();
            this.clsbtnFechar = new System.Windows.Forms.Button();
            this.clspnlTopo = new System.Windows.Forms.Panel();
            this.clslblTit = new System.Windows.Forms.Label();
            this.clslblEmp = new System.Windows.Forms.Label();
            this.clspnlTopo.SuspendLayout();
            this.SuspendLayout();
            // 
            // clsbtnIncluir
            // 
            this.clsbtnIncluir.Location = new System.Drawing.Point(462, 14);
            this.clsbtnIncluir.Name = "clsbtnIncluir";
            this.clsbtnIncluir.Size = new System.Drawing.Size(100, 30);
            this.clsbtnIncluir.TabIndex = 200;
            this.clsbtnIncluir.Text = "Incluir";
            this.clsbtnIncluir.Click += new System.EventHandler(this.clsbtnIncluir_Click);
            // 
            // clsbtnGravar
            // 
            this.clsbtnGravar.Location = new System.Drawing.Point(568, 14);
            this.clsbtnGravar.Name = "clsbtnGravar";
            this.clsbtnGravar.Size = new System.Drawing.Size(100, 30);
            this.clsbtnGravar.TabIndex = 201;
            this.clsbtnGravar.Text = "Gravar";
            this.clsbtnGravar.Click += new System.EventHandler(this.clsbtnGravar_Click);
            // 
            // clsbtnCancelar
            // 
            this.clsbtnCancelar.Location = new System.Drawing.Point(674, 14);
            this.clsbtnCancelar.Name = "clsbtnCancelar";
            this.clsbtnCancelar.Size = new System.Drawing.Size(100, 30);
            this.clsbtnCancelar.TabIndex = 202;
            this.clsbtnCancelar.Text = "Cancelar";
            this.clsbtnCancelar.Click += new System.EventHandler(this.clsbtnCancelar_Click);
            // 
            // clsbtnExcluir
            // 
            this.clsbtnExcluir.Location = new System.Drawing.Point(780, 14);
            this.clsbtnExcluir.Name = "clsbtnExcluir";
            this.clsbtnExcluir.Size = new System.Drawing.Size(100, 30);
            this.clsbtnExcluir.TabIndex = 203;
            this.clsbtnExcluir.Text = "Excluir";
            this.clsbtnExcluir.Click += new System.EventHandler(this.clsbtnExcluir_Click);
            // 
            // clsbtnFechar
            // 
            this.clsbtnFechar.Location = new System.Drawing.Point(886, 14);
            this.clsbtnFechar.Name = "clsbtnFechar";
            this.clsbtnFechar.Size = new System.Drawing.Size(100, 30);
            this.clsbtnFechar.TabIndex = 204;
            this.clsbtnFechar.Text = "Fechar";
            this.clsbtnFechar.Click += new System.EventHandler(this.clsbtnFechar_Click);
            // 
            // clslblTit
            // 
            this.clslblTit.AutoSize = true;
            this.clslblTit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.clslblTit.ForeColor = System.Drawing.Color.White;
            this.clslblTit.Location = new System.Drawing.Point(8, 8);
            this.clslblTit.Name = "clslblTit";
            // 
            // clslblEmp
            // 
            this.clslblEmp.AutoSize = true;
            this.clslblEmp.ForeColor = System.Drawing.Color.White;
            this.clslblEmp.Location = new System.Drawing.Point(10, 34);
            this.clslblEmp.Name = "clslblEmp";
            // 
            // clspnlTopo
            // 
            this.clspnlTopo.BackColor = System.Drawing.Color.SteelBlue;
            this.clspnlTopo.Controls.Add(this.clslblTit);
            this.clspnlTopo.Controls.Add(this.clslblEmp);
            this.clspnlTopo.Location = new System.Drawing.Point(0, 0);
            this.clspnlTopo.Name = "clspnlTopo";
            this.clspnlTopo.Size = new System.Drawing.Size(992, 58);
            // 
            // clsDados
            // 
            this.ClientSize = new System.Drawing.Size(992, 665);
            this.Controls.Add(this.clsbtnFechar);
            this.Controls.Add(this.clsbtnExcluir);
            this.Controls.Add(this.clsbtnCancelar);
            this.Controls.Add(this.clsbtnGravar);
            this.Controls.Add(this.clsbtnIncluir);
            this.Controls.Add(this.clspnlTopo);
            this.Name = "clsDados";
            this.clspnlTopo.ResumeLayout(false);
            this.clspnlTopo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
