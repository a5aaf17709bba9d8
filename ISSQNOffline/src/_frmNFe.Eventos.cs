/*
 * Event handlers for the electronic invoice form that keep its totals, enabled controls and
 * lookups in step with user input. Edits to item values, the retention choice, the reduction
 * percentage, discounts, or any federal rate or base all end in calcTotal. calcTotal recomputes
 * every figure and writes each one back as formatted text. Whether the location and retention
 * controls are open, and whether items two and three can be used, is set by comp.getRetencao in
 * trataCampos or by the first item's txtlocr1 when that item is chosen. Typing a control number
 * while clscmdStatus is "CANC" loads a stored record or starts a new one.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using ClassFenteTro;


namespace ISSQNOffline
{
	public partial class _frmNFe : clsDados
	{
		private void txtval1_TextChanged(object sender, System.EventArgs e)
		{
			calcTotal();
		}

		private void txtval2_TextChanged(object sender, System.EventArgs e)
		{
			calcTotal();
		}

        private void txtval3_TextChanged(object sender, System.EventArgs e)
        {
            calcTotal();
        }
		/// <summary>
		/// Recomputes the whole invoice from the text boxes. For each of the three item rows, the
		/// tax is value times rate over 100, rounded to 2 places, or the row is cleared when no
		/// item is selected. The item values are summed and the reduction percentage is applied.
		/// The ISS is split into withheld and collected parts. Each federal tax is rebuilt as base
		/// times rate over 100. Net payable is the gross total less the discounts and those taxes.
		/// All inputs are written back in normalised form.
		/// </summary>
		private void calcTotal()
		{
			double t1 = 0, tv1 = 0;
			double t2 = 0, tv2 = 0;
			double t3 = 0, tv3 = 0;
			double val = 0, valiss = 0, valretiss = 0, valrecissqn = 0;
			double vp1 = 0, vp2 = 0, vp3 = 0, vpt = 0, vptis = 0;
			double desci = 0, desco = 0, irrf = 0, inss = 0, csll = 0, pis = 0, cofins = 0;
			double capirrf = 0, capinss = 0, capcsll = 0, cappis = 0, capcofins = 0;
			double cbirrf = 0, cbinss = 0, cbcsll = 0, cbpis = 0, cbcofins = 0;
			double tr = 0, totret = 0;

			if(cmbitem1.SelectedValue != null)
			{
				// Rate and value are read before comp.getItem runs, which receives txtaliq1 and
				// may refill it, so the rate read first is what is used unless the next branch
				// reads it again.
				t1 = comp.RealToDouble(txtaliq1);
				tv1 = comp.RealToDouble(txtval1);

				comp.getItem(_conexao, _prf, _cnpj, cmbitem1, txtativ1, txtaliq1, txtlocr1);
				
				// The rate is re-read after getItem only when this comparison holds, so in that
				// case the rate getItem left in txtaliq1 is used.
				if(cmbret.SelectedValue == "NAO")
				{
                    t1 = comp.RealToDouble(txtaliq1);
                }

				// Example: value 1000.00 at rate 5 gives 1000*5/100 = 50.00.
				vp1 = Math.Round(tv1*t1/100, 2);
				
				txtaliq1.Text = comp.DoubleToReal(t1);
				txtval1.Text = comp.DoubleToReal(tv1);
				txtiss1.Text = comp.DoubleToReal(vp1);
			}
			else
			{
				// With no item selected the row is blanked, so tv1 and vp1 stay 0 and add nothing
				// to the totals.
				comp.limpa(txtativ1);
				comp.limpa(txtaliq1);
				comp.limpa(txtval1);
				comp.limpa(txtiss1);
			}
			
			if(cmbitem2.SelectedValue != null)
			{
				t2 = comp.RealToDouble(txtaliq2);
				tv2 = comp.RealToDouble(txtval2);

				comp.getItem(_conexao, _prf, _cnpj, cmbitem2, txtativ2, txtaliq2, txtlocr2);

				if(cmbret.SelectedValue == "NAO")
				{
                    t2 = comp.RealToDouble(txtaliq2);
                }

				vp2 = Math.Round(tv2*t2/100, 2);
				
				txtaliq2.Text = comp.DoubleToReal(t2);
				txtval2.Text = comp.DoubleToReal(tv2);
				txtiss2.Text = comp.DoubleToReal(vp2);
			}
			else
			{
				comp.limpa(txtativ2);
				comp.limpa(txtaliq2);
				comp.limpa(txtval2);
				comp.limpa(txtiss2);
			}

			if(cmbitem3.SelectedValue != null)
			{
				t3 = comp.RealToDouble(txtaliq3);
				tv3 = comp.RealToDouble(txtval3);
			
				comp.getItem(_conexao, _prf, _cnpj, cmbitem3,txtativ3, txtaliq3, txtlocr3);
			
				if(cmbret.SelectedValue == "NAO")
				{
                    t3 = comp.RealToDouble(txtaliq3);
                }

				vp3 = Math.Round(tv3*t3/100, 2);
				
				txtaliq3.Text = comp.DoubleToReal(t3);
				txtval3.Text = comp.DoubleToReal(tv3);
				txtiss3.Text = comp.DoubleToReal(vp3);
			}
			else
			{
				comp.limpa(txtativ3);
				comp.limpa(txtaliq3);
				comp.limpa(txtval3);
				comp.limpa(txtiss3);
			}
			// tr is the reduction percentage, which txtper_TextChanged has already checked with
			// comp.checkPdsc.
			tr = comp.RealToDouble(txtper); 
			vpt = tv1+tv2+tv3;
			valiss = vp1+vp2+vp3;
			val=vpt;
			
			// The reduction cuts both the taxable value and the ISS. Example: vpt 1000, valiss 50
			// and tr 10 give val 900 and valiss 45. The gross vpt itself is left unchanged.
			if (tr > 0)
			{
				val   = vpt - (vpt*tr/100);
				valiss = valiss - (valiss*tr/100);
			}
			
			// ToString is called on the selected value, so cmbret must have a selection here. With
			// "SIM" the whole ISS counts as withheld and the collected part becomes 0. Otherwise
			// all of it counts as collected.
			if(cmbret.SelectedValue.ToString().Equals("SIM"))
			{
				valretiss = valiss;
			}
			valrecissqn = valiss - valretiss;
			desci = comp.RealToDouble(txtdesci); 
			desco = comp.RealToDouble(txtdesco); 
			irrf = comp.RealToDouble(txtirrf); 
			inss = comp.RealToDouble(txtinss); 
			csll = comp.RealToDouble(txtcsll); 
			pis = comp.RealToDouble(txtpis); 
			cofins = comp.RealToDouble(txtcofins);
					
			capirrf = comp.RealToDouble(txtairrf); 
			capinss = comp.RealToDouble(txtainss); 
			capcsll = comp.RealToDouble(txtacsll);
			cappis = comp.RealToDouble(txtapis);
			capcofins = comp.RealToDouble(txtacofins);
					
			cbirrf = comp.RealToDouble(txtbirrf); 
			cbinss = comp.RealToDouble(txtbinss); 
			cbcsll = comp.RealToDouble(txtbcsll);
			cbpis = comp.RealToDouble(txtbpis);
			cbcofins = comp.RealToDouble(txtbcofins);
					
			// Amounts typed into txtirrf through txtcofins are overwritten here. Only base times
			// rate counts. Example: base 1000 at rate 1.5 gives 15.
			irrf = cbirrf*capirrf/100; 
			inss = cbinss*capinss/100; 
			csll = cbcsll*capcsll/100;
            pis = cbpis * cappis / 100;
			cofins = cbcofins*capcofins/100;
					
			// Net payable starts from the unreduced gross vpt, not from val. Example: 1000 - 0 - 0
			// - 15 (IRRF only) = 985.
			vptis = vpt-desci-desco-irrf-inss-csll-pis-cofins;

			totret = irrf + inss + csll + pis + cofins;

			txtdesci.Text = comp.DoubleToReal(desci);
			txtdesco.Text = comp.DoubleToReal(desco);
			txtirrf.Text = comp.DoubleToReal(irrf);
			txtinss.Text = comp.DoubleToReal(inss);
			txtcsll.Text = comp.DoubleToReal(csll);
			txtpis.Text = comp.DoubleToReal(pis);
			txtcofins.Text = comp.DoubleToReal(cofins);
            txttret.Text = comp.DoubleToReal(totret);
			
			txtairrf.Text = comp.DoubleToReal(capirrf);
			txtainss.Text = comp.DoubleToReal(capinss);
			txtacsll.Text = comp.DoubleToReal(capcsll);
			txtapis.Text = comp.DoubleToReal(cappis);
			txtacofins.Text = comp.DoubleToReal(capcofins);
			
			txtbirrf.Text = comp.DoubleToReal(cbirrf);
			txtbinss.Text = comp.DoubleToReal(cbinss);
			txtbcsll.Text = comp.DoubleToReal(cbcsll);
			txtbpis.Text = comp.DoubleToReal(cbpis);
			txtbcofins.Text = comp.DoubleToReal(cbcofins);
			
			// Net payable, gross total and reduction percentage are shown in normalised form.
			// txtval gets vpt, the sum of the three item values.
			txtvpg.Text = comp.DoubleToReal(vptis);

			txtval.Text = comp.DoubleToReal(vpt);
            txtper.Text = comp.DoubleToReal(tr);

			txtvaltrib.Text = comp.DoubleToReal(val);
			txtiss.Text = comp.DoubleToReal(valiss);
			txtissret.Text = comp.DoubleToReal(valretiss);
			txtissrec.Text = comp.DoubleToReal(valrecissqn);
		}

		private void cmbret_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			calcTotal();
		}
		
		/// <summary>
		/// Runs after the base form switches to alter mode. It only reapplies the
		/// retention-dependent control states and reports success.
		/// </summary>
		public override bool pos_alterar()
		{
			trataCampos();

			return true;	
		}
		

		/// <summary>
		/// Preparing a new record sets the date, defaults retention to "NAO", then sets control
		/// states to match the retention status.
		/// </summary>
		public override bool pos_incluir()
		{
			txtdat.Text = comp.hoje();
			cmbret.SelectedValue = "NAO";
			trataCampos();
            return true;
		}


		/// <summary>
		/// When comp.getRetencao is true, location, retention and reduction are editable and the
		/// note is limited to item one. Otherwise those fields are reset to "0", "0000" and "NAO",
		/// locked, and items two and three become available.
		/// </summary>
		private void trataCampos()
		{
			if(comp.getRetencao(_conexao, _prf, _cnpj))
			{
				comp.habilita(txtloc);
				comp.habilita(psloc);
				comp.habilita(cmbret);
				comp.habilita(txtper);
				comp.desabilita(cmbitem2);
				comp.desabilita(cmbitem3);
				comp.desabilita(txtval2);
				comp.desabilita(txtval3);

				return;
			}

			txtper.Text = "0";
			txtloc.Text = "0000";
			cmbret.SelectedValue = "NAO";

			comp.desabilita(txtloc);
			comp.desabilita(psloc);
			comp.desabilita(cmbret);
			comp.desabilita(txtper);
			comp.habilita(cmbitem2);
			comp.habilita(cmbitem3);
			comp.habilita(txtval2);
			comp.habilita(txtval3);
		}


        private void psloc_Click(object sender, System.EventArgs e)
        {
            // Opened modelessly, so this handler returns at once. The search form gets txtloc and
            // txtlocn to work with.
            _pesqCid pesquisa = new _pesqCid(_conexao, _prf, _prfn, _cnpj, _cnpjn, txtloc, txtlocn, null);
            pesquisa.Show();
        }

        private void pbTomador_Click(object sender, System.EventArgs e)
        {
            _pesqTom pesquisa = new _pesqTom(_conexao, _prf, _prfn, _cnpj, _cnpjn, txtcnpj, txtcnpjn);
            // ShowDialog blocks until the search closes, so the CNPJ check below sees whatever the
            // search left in txtcnpj.
            pesquisa.ShowDialog(this);

            // A taker whose CNPJ equals the provider's own _cnpj is refused, and focus goes back
            // to the field.
            if (!comp.get(txtcnpj).Equals(_cnpj))
            {
                tomador();
            }
            else
            {
                MessageBox.Show("Tomador não pode ser o próprio prestador!");
                txtcnpj.Focus();
            }
        }

        private void Nfe_Load(object sender, EventArgs e)
        {
            setEmp(_cnpj + " - " + _cnpjn);
            setTit("Emissão de Nota Fiscal Eletrônica");

            // The grid's double-click goes to DblClick. The grid is then added to the form's
            // controls before loadData runs, and the form starts in the cancel state.
            dataGridView1.DoubleClick += new EventHandler(DblClick);

            Controls.Add(dataGridView1);
            loadData();

            setCancelar();
        }


        private void txtcnpj_TextChanged(object sender, EventArgs e)
        {
            if (txtcnpj.Text != "")
            {
                // An empty box is ignored. If comp.getTomador returns false, the own-CNPJ check is
                // skipped and focus goes back to the field.
                if (!comp.getTomador(_conexao, _prf, _cnpj, txtcnpj, txtcnpjn))
                {
                    MessageBox.Show("Tomador não cadastrado!");
                    txtcnpj.Focus();
                    return;
                }

                if (!comp.get(txtcnpj).Equals(_cnpj))
                {
                    tomador();
                }
                else
                {
                    MessageBox.Show("Tomador não pode ser o próprio prestador!");
                    txtcnpj.Focus();
                }
            }
        }

        private void cmbitem1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comp.getItem(_conexao, _prf, _cnpj, cmbitem1, txtativ1, txtaliq1, txtlocr1);

            // Mirrors trataCampos but is keyed on the first item's txtlocr1 instead of
            // comp.getRetencao. The taker search button pscnpj is also toggled. "NAO" opens the
            // retention controls and limits the note to one item.
            if (comp.get(txtlocr1).Equals("NAO"))
            {
                comp.habilita(txtloc);
                comp.habilita(psloc);
                comp.habilita(pscnpj);
                comp.habilita(cmbret);
                comp.habilita(txtper);
                comp.desabilita(cmbitem2);
                comp.desabilita(cmbitem3);
                comp.desabilita(txtval2);
                comp.desabilita(txtval3);
            }
            else
            {
                txtper.Text = "0";
                txtloc.Text = "0000";
                cmbret.SelectedValue = "NAO";

                comp.desabilita(txtloc);
                comp.desabilita(pscnpj);
                comp.desabilita(psloc);
                comp.desabilita(cmbret);
                comp.desabilita(txtper);
                comp.habilita(cmbitem2);
                comp.habilita(cmbitem3);
                comp.habilita(txtval2);
                comp.habilita(txtval3);
            }
        }

        private void cmbitem2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items two and three only refresh their own row's fields through getItem. The control
            // states are left as they are.
            comp.getItem(_conexao, _prf, _cnpj, cmbitem2, txtativ2, txtaliq2, txtlocr2);
        }

        private void cmbitem3_SelectedIndexChanged(object sender, EventArgs e)
        {
            comp.getItem(_conexao, _prf, _cnpj, cmbitem3, txtativ3, txtaliq3, txtlocr3);
        }

        private void txtloc_TextChanged(object sender, EventArgs e)
        {
            comp.getCid(_conexao, txtloc, txtlocn);
        }

        private void txtdesci_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtdesco_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtpis_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtcofins_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtcsll_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtinss_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtirrf_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtbpis_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtbcofins_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtbcsll_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtbinss_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtbirrf_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtapis_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtacofins_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtacsll_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtainss_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtairrf_TextChanged(object sender, EventArgs e)
        {
            calcTotal();
        }

        private void txtper_TextChanged(object sender, EventArgs e)
        {
            // A percentage that comp.checkPdsc rejects is replaced by "0" and is never used in a
            // recalculation.
            if (comp.checkPdsc(_conexao, _prf, _cnpj, txtper))
            {
                calcTotal();
            }
            else
            {
                MessageBox.Show("Desconto maior que o permitido!");
                txtper.Text = "0";
                txtper.Focus();
            }
        }

        private void txtctr_TextChanged(object sender, EventArgs e)
        {
            string cod = "";

            if (txtctr.Text.Trim() != "")
            {
                // The entry is passed through comp.FiltraNumeros and then comp.zeroesq with width
                // 8 before it is looked up.
                txtctr.Text = comp.zeroesq(comp.FiltraNumeros(txtctr.Text), 8);

                // Lookup only happens while the form is in the "CANC" state. A found record
                // switches to alter mode. Otherwise insert mode starts, and the typed number is
                // put back from cod afterwards, so the box keeps it whatever setIncluir does.
                if (clscmdStatus.Equals("CANC"))
                {
                    if (load())
                    {
                        setAlterar();
                    }
                    else
                    {
                        cod = txtctr.Text;
                        setIncluir();
                        txtctr.Text = cod;
                    }
                }
            }
        }

        private void btnReciboProv_Click(object sender, EventArgs e)
        {
            string prfdecr="";
            // Reads prfdecr from the Parametros row that matches _prf. If no row matches or the
            // query throws, prfdecr stays "" and the receipt is refused below.
            try
            {
                Declaracao = "SELECT * FROM Parametros WHERE (prf = @prf)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf; Leitura = Comando.ExecuteReader();
                if (Leitura.Read())
                {
                    prfdecr = Leitura["prfdecr"].ToString();
                }
                Leitura.Close();
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
            // Only a municipality with a decree number (prfdecr) allows the provisional receipt.
            if (prfdecr.Trim() != "")
                new rptRPS(_conexao, _prf, _cnpj, comp.get(txtctr)).Show();
            else
                MessageBox.Show("Emissão de RPS não permitida!");
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit dispose, not from a finalizer, then lets the
            // base class release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
