namespace ISSQNOffline
{
    partial class _frmcadParametros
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtout = new System.Windows.Forms.Label();
            this.txtcnpj = new MskTextBox.MskUpper();
            this.txtusrn = new MskTextBox.MskUpper();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtcnpjn = new MskTextBox.MskUpper();
            this.txtusr = new MskTextBox.MskUpper();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtprf = new MskTextBox.MskUpper();
            this.label7 = new System.Windows.Forms.Label();
            this.txtprfn = new MskTextBox.MskUpper();
            this.label11 = new System.Windows.Forms.Label();
            this.txtusrcpl = new MskTextBox.MskUpper();
            this.txtusrest = new MskTextBox.MskUpper();
            this.txtusrcid = new MskTextBox.MskUpper();
            this.label9 = new System.Windows.Forms.Label();
            this.txtusrcep = new MskTextBox.MskCep(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtusrbai = new MskTextBox.MskUpper();
            this.label13 = new System.Windows.Forms.Label();
            this.txtusrnum = new MskTextBox.MskUpper();
            this.label14 = new System.Windows.Forms.Label();
            this.txtusrlgr = new MskTextBox.MskUpper();
            this.txtusrim = new MskTextBox.MskUpper();
            this.label15 = new System.Windows.Forms.Label();
            this.txtusrie = new MskTextBox.MskUpper();
            this.label16 = new System.Windows.Forms.Label();
            this.txtprfc = new MskTextBox.MskUpper();
            this.label17 = new System.Windows.Forms.Label();
            this.Setor = new System.Windows.Forms.Label();
            this.txtprfset = new MskTextBox.MskUpper();
            this.label19 = new System.Windows.Forms.Label();
            this.txtprfend = new MskTextBox.MskUpper();
            this.SuspendLayout();
            // 
            // clsbtnPesquisar
            // 
            this.clsbtnPesquisar.TabIndex = 36;
            // 
            // clsbtnFechar
            // 
            this.clsbtnFechar.TabIndex = 37;
            // 
            // txtout
            // 
            this.txtout.AutoSize = true;
            this.txtout.Location = new System.Drawing.Point(179, 235);
            this.txtout.Name = "txtout";
            this.txtout.Size = new System.Drawing.Size(90, 13);
            this.txtout.TabIndex = 12;
            this.txtout.Text = "Contribuinte Ativo";
            // 
            // txtcnpj
            // 
            this.txtcnpj.BackColor = System.Drawing.SystemColors.Window;
            this.txtcnpj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtcnpj.DateOnly = false;
            this.txtcnpj.DecimalOnly = false;
            this.txtcnpj.DigitOnly = true;
            this.txtcnpj.IPAddrOnly = false;
            this.txtcnpj.Location = new System.Drawing.Point(287, 235);
            this.txtcnpj.MaxLength = 60;
            this.txtcnpj.Name = "txtcnpj";
            this.txtcnpj.PhoneWithAreaCode = false;
            this.txtcnpj.ReadOnly = true;
            this.txtcnpj.Size = new System.Drawing.Size(143, 20);
            this.txtcnpj.SSNOnly = false;
            this.txtcnpj.TabIndex = 13;
            // 
            // txtusrn
            // 
            this.txtusrn.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrn.DateOnly = false;
            this.txtusrn.DecimalOnly = false;
            this.txtusrn.DigitOnly = false;
            this.txtusrn.IPAddrOnly = false;
            this.txtusrn.Location = new System.Drawing.Point(287, 209);
            this.txtusrn.MaxLength = 60;
            this.txtusrn.Name = "txtusrn";
            this.txtusrn.PhoneWithAreaCode = false;
            this.txtusrn.ReadOnly = true;
            this.txtusrn.Size = new System.Drawing.Size(521, 20);
            this.txtusrn.SSNOnly = false;
            this.txtusrn.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Nome Usuário";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(179, 261);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "R.Social/Nome";
            // 
            // txtcnpjn
            // 
            this.txtcnpjn.BackColor = System.Drawing.SystemColors.Window;
            this.txtcnpjn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtcnpjn.DateOnly = false;
            this.txtcnpjn.DecimalOnly = false;
            this.txtcnpjn.DigitOnly = false;
            this.txtcnpjn.IPAddrOnly = false;
            this.txtcnpjn.Location = new System.Drawing.Point(287, 261);
            this.txtcnpjn.MaxLength = 60;
            this.txtcnpjn.Name = "txtcnpjn";
            this.txtcnpjn.PhoneWithAreaCode = false;
            this.txtcnpjn.ReadOnly = true;
            this.txtcnpjn.Size = new System.Drawing.Size(521, 20);
            this.txtcnpjn.SSNOnly = false;
            this.txtcnpjn.TabIndex = 15;
            // 
            // txtusr
            // 
            this.txtusr.BackColor = System.Drawing.SystemColors.Window;
            this.txtusr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusr.DateOnly = false;
            this.txtusr.DecimalOnly = false;
            this.txtusr.DigitOnly = true;
            this.txtusr.IPAddrOnly = false;
            this.txtusr.Location = new System.Drawing.Point(287, 183);
            this.txtusr.MaxLength = 60;
            this.txtusr.Name = "txtusr";
            this.txtusr.PhoneWithAreaCode = false;
            this.txtusr.ReadOnly = true;
            this.txtusr.Size = new System.Drawing.Size(143, 20);
            this.txtusr.SSNOnly = false;
            this.txtusr.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(179, 183);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Usuário";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(179, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "CNPJ Prefeitura";
            // 
            // txtprf
            // 
            this.txtprf.BackColor = System.Drawing.SystemColors.Window;
            this.txtprf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtprf.DateOnly = false;
            this.txtprf.DecimalOnly = false;
            this.txtprf.DigitOnly = false;
            this.txtprf.IPAddrOnly = false;
            this.txtprf.Location = new System.Drawing.Point(287, 79);
            this.txtprf.MaxLength = 60;
            this.txtprf.Name = "txtprf";
            this.txtprf.PhoneWithAreaCode = false;
            this.txtprf.ReadOnly = true;
            this.txtprf.Size = new System.Drawing.Size(143, 20);
            this.txtprf.SSNOnly = false;
            this.txtprf.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(179, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Descrição";
            // 
            // txtprfn
            // 
            this.txtprfn.BackColor = System.Drawing.SystemColors.Window;
            this.txtprfn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtprfn.DateOnly = false;
            this.txtprfn.DecimalOnly = false;
            this.txtprfn.DigitOnly = false;
            this.txtprfn.IPAddrOnly = false;
            this.txtprfn.Location = new System.Drawing.Point(287, 105);
            this.txtprfn.MaxLength = 60;
            this.txtprfn.Name = "txtprfn";
            this.txtprfn.PhoneWithAreaCode = false;
            this.txtprfn.ReadOnly = true;
            this.txtprfn.Size = new System.Drawing.Size(521, 20);
            this.txtprfn.SSNOnly = false;
            this.txtprfn.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(369, 313);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Complemento";
            // 
            // txtusrcpl
            // 
            this.txtusrcpl.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrcpl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrcpl.DateOnly = false;
            this.txtusrcpl.DecimalOnly = false;
            this.txtusrcpl.DigitOnly = false;
            this.txtusrcpl.IPAddrOnly = false;
            this.txtusrcpl.Location = new System.Drawing.Point(443, 313);
            this.txtusrcpl.MaxLength = 20;
            this.txtusrcpl.Name = "txtusrcpl";
            this.txtusrcpl.PhoneWithAreaCode = false;
            this.txtusrcpl.ReadOnly = true;
            this.txtusrcpl.Size = new System.Drawing.Size(194, 20);
            this.txtusrcpl.SSNOnly = false;
            this.txtusrcpl.TabIndex = 21;
            // 
            // txtusrest
            // 
            this.txtusrest.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrest.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrest.DateOnly = false;
            this.txtusrest.DecimalOnly = false;
            this.txtusrest.DigitOnly = false;
            this.txtusrest.IPAddrOnly = false;
            this.txtusrest.Location = new System.Drawing.Point(287, 392);
            this.txtusrest.MaxLength = 2;
            this.txtusrest.Name = "txtusrest";
            this.txtusrest.PhoneWithAreaCode = false;
            this.txtusrest.ReadOnly = true;
            this.txtusrest.Size = new System.Drawing.Size(51, 20);
            this.txtusrest.SSNOnly = false;
            this.txtusrest.TabIndex = 27;
            // 
            // txtusrcid
            // 
            this.txtusrcid.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrcid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrcid.DateOnly = false;
            this.txtusrcid.DecimalOnly = false;
            this.txtusrcid.DigitOnly = false;
            this.txtusrcid.IPAddrOnly = false;
            this.txtusrcid.Location = new System.Drawing.Point(287, 365);
            this.txtusrcid.MaxLength = 60;
            this.txtusrcid.Name = "txtusrcid";
            this.txtusrcid.PhoneWithAreaCode = false;
            this.txtusrcid.ReadOnly = true;
            this.txtusrcid.Size = new System.Drawing.Size(521, 20);
            this.txtusrcid.SSNOnly = false;
            this.txtusrcid.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(511, 392);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "CEP";
            // 
            // txtusrcep
            // 
            this.txtusrcep.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrcep.Location = new System.Drawing.Point(545, 391);
            this.txtusrcep.Mask = "00000-000";
            this.txtusrcep.Name = "txtusrcep";
            this.txtusrcep.ReadOnly = true;
            this.txtusrcep.Size = new System.Drawing.Size(99, 20);
            this.txtusrcep.TabIndex = 29;
            this.txtusrcep.ValidatingType = typeof(string);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(179, 391);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "Estado";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(179, 365);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Cidade";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(179, 339);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Bairro";
            // 
            // txtusrbai
            // 
            this.txtusrbai.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrbai.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrbai.DateOnly = false;
            this.txtusrbai.DecimalOnly = false;
            this.txtusrbai.DigitOnly = false;
            this.txtusrbai.IPAddrOnly = false;
            this.txtusrbai.Location = new System.Drawing.Point(287, 339);
            this.txtusrbai.MaxLength = 40;
            this.txtusrbai.Name = "txtusrbai";
            this.txtusrbai.PhoneWithAreaCode = false;
            this.txtusrbai.ReadOnly = true;
            this.txtusrbai.Size = new System.Drawing.Size(350, 20);
            this.txtusrbai.SSNOnly = false;
            this.txtusrbai.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(179, 313);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Número";
            // 
            // txtusrnum
            // 
            this.txtusrnum.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrnum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrnum.DateOnly = false;
            this.txtusrnum.DecimalOnly = false;
            this.txtusrnum.DigitOnly = false;
            this.txtusrnum.IPAddrOnly = false;
            this.txtusrnum.Location = new System.Drawing.Point(287, 313);
            this.txtusrnum.MaxLength = 5;
            this.txtusrnum.Name = "txtusrnum";
            this.txtusrnum.PhoneWithAreaCode = false;
            this.txtusrnum.ReadOnly = true;
            this.txtusrnum.Size = new System.Drawing.Size(74, 20);
            this.txtusrnum.SSNOnly = false;
            this.txtusrnum.TabIndex = 19;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(179, 287);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Endereço";
            // 
            // txtusrlgr
            // 
            this.txtusrlgr.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrlgr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrlgr.DateOnly = false;
            this.txtusrlgr.DecimalOnly = false;
            this.txtusrlgr.DigitOnly = false;
            this.txtusrlgr.IPAddrOnly = false;
            this.txtusrlgr.Location = new System.Drawing.Point(287, 287);
            this.txtusrlgr.MaxLength = 60;
            this.txtusrlgr.Name = "txtusrlgr";
            this.txtusrlgr.PhoneWithAreaCode = false;
            this.txtusrlgr.ReadOnly = true;
            this.txtusrlgr.Size = new System.Drawing.Size(521, 20);
            this.txtusrlgr.SSNOnly = false;
            this.txtusrlgr.TabIndex = 17;
            // 
            // txtusrim
            // 
            this.txtusrim.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrim.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrim.DateOnly = false;
            this.txtusrim.DecimalOnly = false;
            this.txtusrim.DigitOnly = true;
            this.txtusrim.IPAddrOnly = false;
            this.txtusrim.Location = new System.Drawing.Point(545, 418);
            this.txtusrim.MaxLength = 15;
            this.txtusrim.Name = "txtusrim";
            this.txtusrim.PhoneWithAreaCode = false;
            this.txtusrim.ReadOnly = true;
            this.txtusrim.Size = new System.Drawing.Size(110, 20);
            this.txtusrim.SSNOnly = false;
            this.txtusrim.TabIndex = 33;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(461, 418);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "Inscr.Municipal";
            // 
            // txtusrie
            // 
            this.txtusrie.BackColor = System.Drawing.SystemColors.Window;
            this.txtusrie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusrie.DateOnly = false;
            this.txtusrie.DecimalOnly = false;
            this.txtusrie.DigitOnly = true;
            this.txtusrie.IPAddrOnly = false;
            this.txtusrie.Location = new System.Drawing.Point(287, 418);
            this.txtusrie.MaxLength = 20;
            this.txtusrie.Name = "txtusrie";
            this.txtusrie.PhoneWithAreaCode = false;
            this.txtusrie.ReadOnly = true;
            this.txtusrie.Size = new System.Drawing.Size(143, 20);
            this.txtusrie.SSNOnly = false;
            this.txtusrie.TabIndex = 31;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(179, 418);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 13);
            this.label16.TabIndex = 30;
            this.label16.Text = "Inscr.Estadual";
            // 
            // txtprfc
            // 
            this.txtprfc.BackColor = System.Drawing.SystemColors.Window;
            this.txtprfc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtprfc.DateOnly = false;
            this.txtprfc.DecimalOnly = false;
            this.txtprfc.DigitOnly = true;
            this.txtprfc.IPAddrOnly = false;
            this.txtprfc.Location = new System.Drawing.Point(747, 418);
            this.txtprfc.MaxLength = 15;
            this.txtprfc.Name = "txtprfc";
            this.txtprfc.PhoneWithAreaCode = false;
            this.txtprfc.ReadOnly = true;
            this.txtprfc.Size = new System.Drawing.Size(61, 20);
            this.txtprfc.SSNOnly = false;
            this.txtprfc.TabIndex = 35;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(698, 421);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "Cod.RF";
            // 
            // Setor
            // 
            this.Setor.AutoSize = true;
            this.Setor.Location = new System.Drawing.Point(179, 131);
            this.Setor.Name = "Setor";
            this.Setor.Size = new System.Drawing.Size(32, 13);
            this.Setor.TabIndex = 4;
            this.Setor.Text = "Setor";
            // 
            // txtprfset
            // 
            this.txtprfset.BackColor = System.Drawing.SystemColors.Window;
            this.txtprfset.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtprfset.DateOnly = false;
            this.txtprfset.DecimalOnly = false;
            this.txtprfset.DigitOnly = false;
            this.txtprfset.IPAddrOnly = false;
            this.txtprfset.Location = new System.Drawing.Point(287, 131);
            this.txtprfset.MaxLength = 60;
            this.txtprfset.Name = "txtprfset";
            this.txtprfset.PhoneWithAreaCode = false;
            this.txtprfset.ReadOnly = true;
            this.txtprfset.Size = new System.Drawing.Size(521, 20);
            this.txtprfset.SSNOnly = false;
            this.txtprfset.TabIndex = 5;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(179, 157);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(74, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "End.Prefeitura";
            // 
            // txtprfend
            // 
            this.txtprfend.BackColor = System.Drawing.SystemColors.Window;
            this.txtprfend.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtprfend.DateOnly = false;
            this.txtprfend.DecimalOnly = false;
            this.txtprfend.DigitOnly = false;
            this.txtprfend.IPAddrOnly = false;
            this.txtprfend.Location = new System.Drawing.Point(287, 157);
            this.txtprfend.MaxLength = 60;
            this.txtprfend.Name = "txtprfend";
            this.txtprfend.PhoneWithAreaCode = false;
            this.txtprfend.ReadOnly = true;
            this.txtprfend.Size = new System.Drawing.Size(521, 20);
            this.txtprfend.SSNOnly = false;
            this.txtprfend.TabIndex = 7;
            // 
            // _frmcadParametros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(992, 473);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtprfend);
            this.Controls.Add(this.Setor);
            this.Controls.Add(this.txtprfset);
            this.Controls.Add(this.txtprfc);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtusrim);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtusrie);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtusrcpl);
            this.Controls.Add(this.txtusrest);
            this.Controls.Add(this.txtusrcid);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtusrcep);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtusrbai);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtusrnum);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtusrlgr);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtprfn);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtprf);
            this.Controls.Add(this.txtusr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtcnpjn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtusrn);
            this.Controls.Add(this.txtcnpj);
            this.Controls.Add(this.txtout);
            this.Name = "_frmcadParametros";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CadUsuario_Load);
            this.Controls.SetChildIndex(this.clsbtnFechar, 0);
            this.Controls.SetChildIndex(this.clsbtnPesquisar, 0);
            this.Controls.SetChildIndex(this.txtout, 0);
            this.Controls.SetChildIndex(this.txtcnpj, 0);
            this.Controls.SetChildIndex(this.txtusrn, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtcnpjn, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.txtusr, 0);
            this.Controls.SetChildIndex(this.txtprf, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.txtprfn, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.txtusrlgr, 0);
            this.Controls.SetChildIndex(this.label14, 0);
            this.Controls.SetChildIndex(this.txtusrnum, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.txtusrbai, 0);
            this.Controls.SetChildIndex(this.label12, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.txtusrcep, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.txtusrcid, 0);
            this.Controls.SetChildIndex(this.txtusrest, 0);
            this.Controls.SetChildIndex(this.txtusrcpl, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.label16, 0);
            this.Controls.SetChildIndex(this.txtusrie, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.txtusrim, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.txtprfc, 0);
            this.Controls.SetChildIndex(this.txtprfset, 0);
            this.Controls.SetChildIndex(this.Setor, 0);
            this.Controls.SetChildIndex(this.txtprfend, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label txtout;
        private MskTextBox.MskUpper txtcnpj;
        private MskTextBox.MskUpper txtusrn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private MskTextBox.MskUpper txtcnpjn;
        private MskTextBox.MskUpper txtusr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private MskTextBox.MskUpper txtprf;
        private System.Windows.Forms.Label label7;
        private MskTextBox.MskUpper txtprfn;
        private System.Windows.Forms.Label label11;
        private MskTextBox.MskUpper txtusrcpl;
        private MskTextBox.MskUpper txtusrest;
        private MskTextBox.MskUpper txtusrcid;
        private System.Windows.Forms.Label label9;
        private MskTextBox.MskCep txtusrcep;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private MskTextBox.MskUpper txtusrbai;
        private System.Windows.Forms.Label label13;
        private MskTextBox.MskUpper txtusrnum;
        private System.Windows.Forms.Label label14;
        private MskTextBox.MskUpper txtusrlgr;
        private MskTextBox.MskUpper txtusrim;
        private System.Windows.Forms.Label label15;
        private MskTextBox.MskUpper txtusrie;
        private System.Windows.Forms.Label label16;
        private MskTextBox.MskUpper txtprfc;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label Setor;
        private MskTextBox.MskUpper txtprfset;
        private System.Windows.Forms.Label label19;
        private MskTextBox.MskUpper txtprfend;
    }
}
