/*
 * Saves the record on the form into the Nfe table through the inherited OleDb connection, picking
 * INSERT, UPDATE or DELETE from the text in clscmdStatus: "INC", "ALT" or "EXC". Most values are
 * read from the form's controls through the comp helpers at the moment clsGravar runs, so the
 * controls must already hold the record to be saved. Each branch puts its SQL text in Declaracao,
 * creates a new OleDbCommand in Comando on _conexao, declares the parameters in placeholder order
 * and then fills them by name. A single ExecuteNonQuery at the end runs whichever command was
 * built. The row is identified by three columns: prf and cnp from the _prf and _cnpj fields, and
 * ctr from txtctr.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using ClassFenteTro;


namespace ISSQNOffline
{
    public partial class _frmNFe : clsDados
    {

        /// <summary>
        /// Returns true when the command ran and ExecuteNonQuery reported zero or more affected
        /// rows, and false otherwise; the caller gets no detail beyond what the message box showed.
        /// Nothing here opens or closes _conexao. ExecuteNonQuery needs it open, so a closed
        /// connection throws, and the method returns false after showing the message.
        /// </summary>
        public override bool clsGravar()
        {
            // retorno starts false and is set true in only one place, after a successful execute,
            // so every other way out of the method leaves it false.
            bool retorno = false;
            // tip is computed before the status branches because both INSERT and UPDATE bind it as
            // a column value; DELETE never uses it.
            string tip = "";
            // Everything sits inside the try, including the read of txtlocr1 that picks tip, so a
            // failure in a comp helper or a null clscmdStatus (whose Equals call would throw) ends
            // as a message box and a false return. The tip test is an exact, case-sensitive
            // comparison: "NAO" gives "2", while "nao", "SIM" or an empty box all give "1".
            try
            {
            //Identifica o sistema
            if (comp.get(this.txtlocr1).Equals("NAO")) { tip = "2"; } else { tip = "1"; }
                //Grava a alteração do registro
                if (this.clscmdStatus.Equals("INC"))
                {
                    //Create
                    Declaracao = "INSERT INTO"+
								"\tNfe " +
								" ( " +
						            " prf, cnp, ctr, cnpj, cnpjn, ie, im, lgr, num, cpl, bai, cid, est, cep, fon, mail, dat, f1n, f1d, f1v, f2n, f2d, f2v, f3n, f3d, f3v, f4n, f4d, f4v, f5n, f5d, f5v, f6n, f6d, f6v, loc, ret, item1, item2, item3, ativ1, ativ2, ativ3, aliq1, aliq2, aliq3, cid1, cid2, cid3, locr1, locr2, locr3, val1, val2, val3, iss1, iss2, iss3, txt, val, valtrib, iss, issret, desci, desco, binss, birrf, bcsll, bpis, bcofins, ainss, airrf, acsll, apis, acofins, inss, irrf, csll, pis, cofins, vpg, tip, per, tret " +
								") "+
								"\tVALUES" + 
								"("+
								"\t  @prf, @cnp, @ctr, @cnpj, @cnpjn, @ie, @im, @lgr, @num, @cpl, @bai, @cid, @est, @cep, @fon, @mail, @dat, @f1n, @f1d, @f1v, @f2n, @f2d, @f2v, @f3n, @f3d, @f3v, @f4n, @f4d, @f4v, @f5n, @f5d, @f5v, @f6n, @f6d, @f6v, @loc, @ret, @item1, @item2, @item3, @ativ1, @ativ2, @ativ3, @aliq1, @aliq2, @aliq3, @cid1, @cid2, @cid3, @locr1, @locr2, @locr3, @val1, @val2, @val3, @iss1, @iss2, @iss3, @txt, @val, @valtrib, @iss, @issret, @desci, @desco, @binss, @birrf, @bcsll, @bpis, @bcofins, @ainss, @airrf, @acsll, @apis, @acofins, @inss, @irrf, @csll, @pis, @cofins, @vpg, @tip, @per, @tret "+
								")"+
								"";

					// Comando and Declaracao are inherited members rather than locals, so they
					// still hold this command and its SQL after the method returns.
					Comando = new OleDbCommand(Declaracao, this._conexao);
                    Comando.Parameters.Clear();

					// OleDb binds parameters by position, not by the @names in the SQL, so these
					// Add calls must follow the exact order of the placeholders in the VALUES
					// list: prf first, tret last, 84 in all. Adding or moving a column in the SQL
					// without moving its Add call here shifts every later value into the wrong
					// column, or makes a type conversion fail.
					Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ie", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("im", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("lgr", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("num", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cpl", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("bai", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("est", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cep", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("fon", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("mail", OleDbType.VarChar));
					// The Date parameters are dat here and f1d to f6d below. Their values come
					// from comp.StringToDate, so what is stored for an empty or unreadable box
					// depends on that helper.
					Comando.Parameters.Add(new OleDbParameter("dat", OleDbType.Date));
					// f1n, f1d and f1v open six repeated groups, f1 to f6, each made of a text, a
					// date and a double parameter bound in that order.
					Comando.Parameters.Add(new OleDbParameter("f1n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f1d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f1v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f2n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f2d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f2v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f3n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f3d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f3v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f4n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f4d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f4v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f5n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f5d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f5v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f6n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f6d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f6v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ret", OleDbType.VarChar));
					// item, ativ, aliq, cid, locr, val and iss each appear as three numbered
					// parameters, always bound 1, 2, 3 in a row to match the placeholders.
					Comando.Parameters.Add(new OleDbParameter("item1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("item2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("item3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("aliq1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("aliq2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("aliq3", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("cid1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("val1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("val2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("val3", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss3", OleDbType.Double));
					// txt is the only free-text column between the numbered slots and the totals;
					// it is bound as VarChar like the other text fields.
					Comando.Parameters.Add(new OleDbParameter("txt", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("val", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("valtrib", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("issret", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("desci", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("desco", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("binss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("birrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bcsll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bpis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bcofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("ainss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("airrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("acsll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("apis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("acofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("inss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("irrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("csll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("pis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("cofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("vpg", OleDbType.Double));
					// tip is the one text parameter among the closing numeric values, and it sits
					// between vpg and per in both the SQL and this list.
					Comando.Parameters.Add(new OleDbParameter("tip", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("per", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("tret", OleDbType.Double));

					// Values are assigned by name once all parameters exist, so the order of these
					// assignments does not affect binding; only the order of the Add calls above
					// does. prf and cnp come from fields of the object rather than from controls,
					// so those fields must be set before saving.
					Comando.Parameters["prf"].Value = this._prf;
					// The cnp column gets the _cnpj field, while the separate cnpj column two
					// lines below gets the text of txtcnpj; the two come from different sources.
					Comando.Parameters["cnp"].Value = this._cnpj;
					// ctr is the only key column taken from the form, so the key of the new row is
					// whatever txtctr holds when saving.
					Comando.Parameters["ctr"].Value = comp.get(this.txtctr);
					Comando.Parameters["cnpj"].Value = comp.get(this.txtcnpj);
					Comando.Parameters["cnpjn"].Value = comp.get(this.txtcnpjn);
					Comando.Parameters["ie"].Value = comp.get(this.txtie);
					Comando.Parameters["im"].Value = comp.get(this.txtim);
					Comando.Parameters["lgr"].Value = comp.get(this.txtlgr);
					Comando.Parameters["num"].Value = comp.get(this.txtnum);
					Comando.Parameters["cpl"].Value = comp.get(this.txtcpl);
					Comando.Parameters["bai"].Value = comp.get(this.txtbai);
					Comando.Parameters["cid"].Value = comp.get(this.txtcid);
					Comando.Parameters["est"].Value = comp.get(this.cmbest);
					Comando.Parameters["cep"].Value = comp.get(this.txtcep);
					Comando.Parameters["fon"].Value = comp.get(this.txtfon);
					Comando.Parameters["mail"].Value = comp.get(this.txtmail);
					Comando.Parameters["dat"].Value = comp.StringToDate(this.txtdat);
					Comando.Parameters["f1n"].Value = comp.get(this.txtf1n);
					Comando.Parameters["f1d"].Value = comp.StringToDate(this.txtf1d);
					// The numeric boxes go through comp.RealToDouble before being bound to Double
					// parameters; the text boxes go through comp.get and dates through
					// comp.StringToDate.
					Comando.Parameters["f1v"].Value = comp.RealToDouble(this.txtf1v);
					Comando.Parameters["f2n"].Value = comp.get(this.txtf2n);
					Comando.Parameters["f2d"].Value = comp.StringToDate(this.txtf2d);
					Comando.Parameters["f2v"].Value = comp.RealToDouble(this.txtf2v);
					Comando.Parameters["f3n"].Value = comp.get(this.txtf3n);
					Comando.Parameters["f3d"].Value = comp.StringToDate(this.txtf3d);
					Comando.Parameters["f3v"].Value = comp.RealToDouble(this.txtf3v);
					Comando.Parameters["f4n"].Value = comp.get(this.txtf4n);
					Comando.Parameters["f4d"].Value = comp.StringToDate(this.txtf4d);
					Comando.Parameters["f4v"].Value = comp.RealToDouble(this.txtf4v);
					Comando.Parameters["f5n"].Value = comp.get(this.txtf5n);
					Comando.Parameters["f5d"].Value = comp.StringToDate(this.txtf5d);
					Comando.Parameters["f5v"].Value = comp.RealToDouble(this.txtf5v);
					Comando.Parameters["f6n"].Value = comp.get(this.txtf6n);
					Comando.Parameters["f6d"].Value = comp.StringToDate(this.txtf6d);
					Comando.Parameters["f6v"].Value = comp.RealToDouble(this.txtf6v);
					Comando.Parameters["loc"].Value = comp.get(this.txtloc);
					Comando.Parameters["ret"].Value = comp.get(this.cmbret);
					Comando.Parameters["item1"].Value = comp.get(this.cmbitem1);
					Comando.Parameters["item2"].Value = comp.get(this.cmbitem2);
					Comando.Parameters["item3"].Value = comp.get(this.cmbitem3);
					// The three ativ texts are the only values passed through comp.substr, with
					// 254 as its second argument, before binding. Every other text box goes in as
					// comp.get returns it.
					Comando.Parameters["ativ1"].Value = comp.substr(comp.get(this.txtativ1),254);
					Comando.Parameters["ativ2"].Value = comp.substr(comp.get(this.txtativ2),254);
					Comando.Parameters["ativ3"].Value = comp.substr(comp.get(this.txtativ3),254);
					Comando.Parameters["aliq1"].Value = comp.RealToDouble(this.txtaliq1);
					Comando.Parameters["aliq2"].Value = comp.RealToDouble(this.txtaliq2);
					Comando.Parameters["aliq3"].Value = comp.RealToDouble(this.txtaliq3);
					Comando.Parameters["cid1"].Value = comp.get(this.txtloc);
					Comando.Parameters["cid2"].Value = comp.get(this.txtloc);
					Comando.Parameters["cid3"].Value = comp.get(this.txtloc);
					// locr1 is also the box that decided tip, so the text stored here and the tip
					// value come from the same control read twice in one call.
					Comando.Parameters["locr1"].Value = comp.get(this.txtlocr1);
					Comando.Parameters["locr2"].Value = comp.get(this.txtlocr2);
					Comando.Parameters["locr3"].Value = comp.get(this.txtlocr3);
					Comando.Parameters["val1"].Value = comp.RealToDouble(this.txtval1);
					Comando.Parameters["val2"].Value = comp.RealToDouble(this.txtval2);
					Comando.Parameters["val3"].Value = comp.RealToDouble(this.txtval3);
					Comando.Parameters["iss1"].Value = comp.RealToDouble(this.txtiss1);
					Comando.Parameters["iss2"].Value = comp.RealToDouble(this.txtiss2);
					Comando.Parameters["iss3"].Value = comp.RealToDouble(this.txtiss3);
					Comando.Parameters["txt"].Value = comp.get(this.txttxt);
					Comando.Parameters["val"].Value = comp.RealToDouble(this.txtval);
					Comando.Parameters["valtrib"].Value = comp.RealToDouble(this.txtvaltrib);
					Comando.Parameters["iss"].Value = comp.RealToDouble(this.txtiss);
					Comando.Parameters["issret"].Value = comp.RealToDouble(this.txtissret);
					Comando.Parameters["desci"].Value = comp.RealToDouble(this.txtdesci);
					Comando.Parameters["desco"].Value = comp.RealToDouble(this.txtdesco);
					Comando.Parameters["binss"].Value = comp.RealToDouble(this.txtbinss);
					Comando.Parameters["birrf"].Value = comp.RealToDouble(this.txtbirrf);
					Comando.Parameters["bcsll"].Value = comp.RealToDouble(this.txtbcsll);
					Comando.Parameters["bpis"].Value = comp.RealToDouble(this.txtbpis);
					Comando.Parameters["bcofins"].Value = comp.RealToDouble(this.txtbcofins);
					Comando.Parameters["ainss"].Value = comp.RealToDouble(this.txtainss);
					Comando.Parameters["airrf"].Value = comp.RealToDouble(this.txtairrf);
					Comando.Parameters["acsll"].Value = comp.RealToDouble(this.txtacsll);
					Comando.Parameters["apis"].Value = comp.RealToDouble(this.txtapis);
					Comando.Parameters["acofins"].Value = comp.RealToDouble(this.txtacofins);
					Comando.Parameters["inss"].Value = comp.RealToDouble(this.txtinss);
					Comando.Parameters["irrf"].Value = comp.RealToDouble(this.txtirrf);
					Comando.Parameters["csll"].Value = comp.RealToDouble(this.txtcsll);
					Comando.Parameters["pis"].Value = comp.RealToDouble(this.txtpis);
					Comando.Parameters["cofins"].Value = comp.RealToDouble(this.txtcofins);
					Comando.Parameters["vpg"].Value = comp.RealToDouble(this.txtvpg);
					// tip is bound from the local variable computed at the top, not read from a
					// control.
					Comando.Parameters["tip"].Value = tip;
					Comando.Parameters["per"].Value = comp.RealToDouble(this.txtper);
					Comando.Parameters["tret"].Value = comp.RealToDouble(this.txttret);

				}
				else if (this.clscmdStatus.Equals("ALT"))
				{
					//Update
					Declaracao = "" +
								"\tUPDATE" +
								"\tNfe " +
								"SET" +
						            " cnpj      = @cnpj, cnpjn     = @cnpjn, ie        = @ie, im        = @im, lgr       = @lgr, num       = @num, cpl       = @cpl, bai       = @bai, cid       = @cid, est       = @est, cep       = @cep, fon       = @fon, mail      = @mail, dat       = @dat, f1n       = @f1n, f1d       = @f1d, f1v       = @f1v, f2n       = @f2n, f2d       = @f2d, f2v       = @f2v, f3n       = @f3n, f3d       = @f3d, f3v       = @f3v, f4n       = @f4n, f4d       = @f4d, f4v       = @f4v, f5n       = @f5n, f5d       = @f5d, f5v       = @f5v, f6n       = @f6n, f6d       = @f6d, f6v       = @f6v, loc       = @loc, ret       = @ret, item1     = @item1, item2     = @item2, item3     = @item3, ativ1     = @ativ1, ativ2     = @ativ2, ativ3     = @ativ3, aliq1     = @aliq1, aliq2     = @aliq2, aliq3     = @aliq3, cid1      = @cid1, cid2      = @cid2, cid3      = @cid3, locr1     = @locr1, locr2     = @locr2, locr3     = @locr3, val1      = @val1, val2      = @val2, val3      = @val3, iss1      = @iss1, iss2      = @iss2, iss3      = @iss3, txt       = @txt, val       = @val, valtrib   = @valtrib, iss       = @iss, issret    = @issret, desci     = @desci, desco     = @desco, binss     = @binss, birrf     = @birrf, bcsll     = @bcsll, bpis      = @bpis, bcofins   = @bcofins, ainss     = @ainss, airrf     = @airrf, acsll     = @acsll, apis      = @apis, acofins   = @acofins, inss      = @inss, irrf      = @irrf, csll      = @csll, pis       = @pis, cofins	= @cofins, vpg	    = @vpg, tip	    = @tip, per	    = @per, tret	    = @tret	" +
								"WHERE" +
								"\t  (prf       = @prf) AND " +
								"\t          (cnp       = @cnp) AND " +
								"\t          (ctr       = @ctr)";

					// The UPDATE writes the same column values as the INSERT but never sets prf,
					// cnp or ctr; they appear only in the WHERE clause. An existing row therefore
					// keeps its key, and the row changed is the one whose ctr equals the current
					// text of txtctr, with prf and cnp taken from the fields.
					Comando = new OleDbCommand(Declaracao, this._conexao);
					Comando.Parameters.Clear();

					// Because binding is positional, the SET placeholders are added first, cnpj
					// through tret, and the three WHERE parameters are added last. The order here
					// differs from the INSERT branch for that reason.
					Comando.Parameters.Add(new OleDbParameter("cnpj", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnpjn", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ie", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("im", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("lgr", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("num", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cpl", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("bai", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("est", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cep", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("fon", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("mail", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("dat", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f1n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f1d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f1v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f2n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f2d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f2v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f3n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f3d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f3v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f4n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f4d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f4v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f5n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f5d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f5v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("f6n", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("f6d", OleDbType.Date));
					Comando.Parameters.Add(new OleDbParameter("f6v", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("loc", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ret", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("item1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("item2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("item3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ativ3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("aliq1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("aliq2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("aliq3", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("cid1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cid3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr1", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr2", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("locr3", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("val1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("val2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("val3", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss1", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss2", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss3", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("txt", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("val", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("valtrib", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("iss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("issret", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("desci", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("desco", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("binss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("birrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bcsll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bpis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("bcofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("ainss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("airrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("acsll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("apis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("acofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("inss", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("irrf", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("csll", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("pis", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("cofins", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("vpg", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("tip", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("per", OleDbType.Double));
					Comando.Parameters.Add(new OleDbParameter("tret", OleDbType.Double));
					// prf, cnp and ctr close the list in the same order as the WHERE clause: prf,
					// then cnp, then ctr.
					Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));

					// These assignments match the INSERT branch value for value, so a change to
					// how one field is read has to be made in both branches.
					Comando.Parameters["cnpj"].Value = comp.get(this.txtcnpj);
					Comando.Parameters["cnpjn"].Value = comp.get(this.txtcnpjn);
					Comando.Parameters["ie"].Value = comp.get(this.txtie);
					Comando.Parameters["im"].Value = comp.get(this.txtim);
					Comando.Parameters["lgr"].Value = comp.get(this.txtlgr);
					Comando.Parameters["num"].Value = comp.get(this.txtnum);
					Comando.Parameters["cpl"].Value = comp.get(this.txtcpl);
					Comando.Parameters["bai"].Value = comp.get(this.txtbai);
					Comando.Parameters["cid"].Value = comp.get(this.txtcid);
					Comando.Parameters["est"].Value = comp.get(this.cmbest);
					Comando.Parameters["cep"].Value = comp.get(this.txtcep);
					Comando.Parameters["fon"].Value = comp.get(this.txtfon);
					Comando.Parameters["mail"].Value = comp.get(this.txtmail);
					Comando.Parameters["dat"].Value = comp.StringToDate(this.txtdat);
					Comando.Parameters["f1n"].Value = comp.get(this.txtf1n);
					Comando.Parameters["f1d"].Value = comp.StringToDate(this.txtf1d);
					Comando.Parameters["f1v"].Value = comp.RealToDouble(this.txtf1v);
					Comando.Parameters["f2n"].Value = comp.get(this.txtf2n);
					Comando.Parameters["f2d"].Value = comp.StringToDate(this.txtf2d);
					Comando.Parameters["f2v"].Value = comp.RealToDouble(this.txtf2v);
					Comando.Parameters["f3n"].Value = comp.get(this.txtf3n);
					Comando.Parameters["f3d"].Value = comp.StringToDate(this.txtf3d);
					Comando.Parameters["f3v"].Value = comp.RealToDouble(this.txtf3v);
					Comando.Parameters["f4n"].Value = comp.get(this.txtf4n);
					Comando.Parameters["f4d"].Value = comp.StringToDate(this.txtf4d);
					Comando.Parameters["f4v"].Value = comp.RealToDouble(this.txtf4v);
					Comando.Parameters["f5n"].Value = comp.get(this.txtf5n);
					Comando.Parameters["f5d"].Value = comp.StringToDate(this.txtf5d);
					Comando.Parameters["f5v"].Value = comp.RealToDouble(this.txtf5v);
					Comando.Parameters["f6n"].Value = comp.get(this.txtf6n);
					Comando.Parameters["f6d"].Value = comp.StringToDate(this.txtf6d);
					Comando.Parameters["f6v"].Value = comp.RealToDouble(this.txtf6v);
					Comando.Parameters["loc"].Value = comp.get(this.txtloc);
					Comando.Parameters["ret"].Value = comp.get(this.cmbret);
					Comando.Parameters["item1"].Value = comp.get(this.cmbitem1);
					Comando.Parameters["item2"].Value = comp.get(this.cmbitem2);
					Comando.Parameters["item3"].Value = comp.get(this.cmbitem3);
					// The ativ texts get the same comp.substr call with 254 as in the INSERT
					// branch.
					Comando.Parameters["ativ1"].Value = comp.substr(comp.get(this.txtativ1),254);
					Comando.Parameters["ativ2"].Value = comp.substr(comp.get(this.txtativ2),254);
					Comando.Parameters["ativ3"].Value = comp.substr(comp.get(this.txtativ3),254);
					Comando.Parameters["aliq1"].Value = comp.RealToDouble(this.txtaliq1);
					Comando.Parameters["aliq2"].Value = comp.RealToDouble(this.txtaliq2);
					Comando.Parameters["aliq3"].Value = comp.RealToDouble(this.txtaliq3);
					Comando.Parameters["cid1"].Value = comp.get(this.txtloc);
					Comando.Parameters["cid2"].Value = comp.get(this.txtloc);
					Comando.Parameters["cid3"].Value = comp.get(this.txtloc);
					Comando.Parameters["locr1"].Value = comp.get(this.txtlocr1);
					Comando.Parameters["locr2"].Value = comp.get(this.txtlocr2);
					Comando.Parameters["locr3"].Value = comp.get(this.txtlocr3);
					Comando.Parameters["val1"].Value = comp.RealToDouble(this.txtval1);
					Comando.Parameters["val2"].Value = comp.RealToDouble(this.txtval2);
					Comando.Parameters["val3"].Value = comp.RealToDouble(this.txtval3);
					Comando.Parameters["iss1"].Value = comp.RealToDouble(this.txtiss1);
					Comando.Parameters["iss2"].Value = comp.RealToDouble(this.txtiss2);
					Comando.Parameters["iss3"].Value = comp.RealToDouble(this.txtiss3);
					Comando.Parameters["txt"].Value = comp.get(this.txttxt);
					Comando.Parameters["val"].Value = comp.RealToDouble(this.txtval);
					Comando.Parameters["valtrib"].Value = comp.RealToDouble(this.txtvaltrib);
					Comando.Parameters["iss"].Value = comp.RealToDouble(this.txtiss);
					Comando.Parameters["issret"].Value = comp.RealToDouble(this.txtissret);
					Comando.Parameters["desci"].Value = comp.RealToDouble(this.txtdesci);
					Comando.Parameters["desco"].Value = comp.RealToDouble(this.txtdesco);
					Comando.Parameters["binss"].Value = comp.RealToDouble(this.txtbinss);
					Comando.Parameters["birrf"].Value = comp.RealToDouble(this.txtbirrf);
					Comando.Parameters["bcsll"].Value = comp.RealToDouble(this.txtbcsll);
					Comando.Parameters["bpis"].Value = comp.RealToDouble(this.txtbpis);
					Comando.Parameters["bcofins"].Value = comp.RealToDouble(this.txtbcofins);
					Comando.Parameters["ainss"].Value = comp.RealToDouble(this.txtainss);
					Comando.Parameters["airrf"].Value = comp.RealToDouble(this.txtairrf);
					Comando.Parameters["acsll"].Value = comp.RealToDouble(this.txtacsll);
					Comando.Parameters["apis"].Value = comp.RealToDouble(this.txtapis);
					Comando.Parameters["acofins"].Value = comp.RealToDouble(this.txtacofins);
					Comando.Parameters["inss"].Value = comp.RealToDouble(this.txtinss);
					Comando.Parameters["irrf"].Value = comp.RealToDouble(this.txtirrf);
					Comando.Parameters["csll"].Value = comp.RealToDouble(this.txtcsll);
					Comando.Parameters["pis"].Value = comp.RealToDouble(this.txtpis);
					Comando.Parameters["cofins"].Value = comp.RealToDouble(this.txtcofins);
					Comando.Parameters["vpg"].Value = comp.RealToDouble(this.txtvpg);
					Comando.Parameters["tip"].Value = tip;
					Comando.Parameters["per"].Value = comp.RealToDouble(this.txtper);
					Comando.Parameters["tret"].Value = comp.RealToDouble(this.txttret);
					// Assigning the key values last has no effect on binding, because the indexer
					// finds each parameter by name.
					Comando.Parameters["prf"].Value = this._prf;
					Comando.Parameters["cnp"].Value = this._cnpj;
					Comando.Parameters["ctr"].Value = comp.get(this.txtctr);
				}
				else if (this.clscmdStatus.Equals("EXC"))
				{
					//Delete
					Declaracao = "" +
								"\tDELETE FROM Nfe " +
								"\tWHERE" +
								"\t  (prf       = @prf) AND " +
								"\t          (cnp       = @cnp) AND " +
								"\t          (ctr       = @ctr)";

					// DELETE needs only the three key parameters, added in WHERE order: prf, cnp,
					// ctr.
					Comando = new OleDbCommand(Declaracao, this._conexao);
					Comando.Parameters.Clear();

					Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
					Comando.Parameters.Add(new OleDbParameter("ctr", OleDbType.VarChar));

					// If no row has this prf, cnp and ctr, the DELETE affects zero rows and still
					// counts as success below.
					Comando.Parameters["prf"].Value = this._prf;
					Comando.Parameters["cnp"].Value = this._cnpj;
					// ctr comes from txtctr here too, so the row deleted is the one matching the
					// box's text at the moment of saving.
					Comando.Parameters["ctr"].Value = comp.get(this.txtctr);
				}
				else { System.Windows.Forms.MessageBox.Show("status não declarado"); return retorno; }
				// ExecuteNonQuery returns the number of rows affected by INSERT, UPDATE and
				// DELETE. This test passes for 1, a row written, and also for 0, for example an
				// UPDATE or DELETE whose key matched nothing. Only a negative result fails it.
				if (Comando.ExecuteNonQuery() >= 0) 
				{ 
					// true only means the statement ran without error; a caller that needs to know
					// whether a row actually changed gets no count from this method.
					retorno = true; 
				}
			}
			catch (Exception erro) 
			{ 
				// Only the exception's Message is shown; its type and stack are not kept, and the
				// method falls through to return false. A database error raised during
				// ExecuteNonQuery, such as a rejected value or a constraint failure, also ends
				// here.
				System.Windows.Forms.MessageBox.Show(erro.Message);
			}
			// An undeclared status returns false early, without running an earlier command again. A
			// false result here means either an exception, already shown to the user, or an
			// execution that did not report a count.
			return retorno;
        }

    }
}
