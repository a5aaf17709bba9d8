/*
 * Brings the local Prestadores table up to date from the web service for one prf and CNPJ, doing
 * all its work in the constructor. It reads the newest stored tmst and makes a check call with it;
 * unless that answer is empty or its first cod is "XXXX", it downloads pages at offsets 0, 100,
 * 200 and so on. For each record it deletes any local row with the same prf, cnp and cod, then
 * inserts the new one. Callers then read pEnviados, whose second slot counts inserted rows, and
 * pErros, which holds the text of an exception that stopped the run.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using ISSQNOffline.wsoffline;
namespace ISSQNOffline

{
    class _retPrestadores 
    {
        /// <summary>
        /// Comando, Leitura and Declaracao are reused for each statement; nPos is the paging offset
        /// and fim the loop flag, 0 while pages keep returning records.
        /// </summary>
        private OleDbCommand Comando;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private Comp comp;
        private ArrayList _erros;
        /// <summary>
        /// Two slots; only index 1 is incremented here, once per inserted row, so index 0 stays 0.
        /// </summary>
        private int[] _enviados;
        private bool _erro;
        private int nPos;
        private int fim;
        private int Count;
        private string tmst;
        private Array ret;

        public int[] pEnviados
        {
            set
            {
                this._enviados = value;
            }
            get
            {
                return this._enviados;
            }
        }

        /// <summary>
        /// Empty after a full run; it holds at most one entry, since a single catch ends the
        /// constructor.
        /// </summary>
        public ArrayList pErros
        {
            get
            {
                return this._erros;
            }
        }

        public bool erro
        {
            set
            {
                this._erro = value;
            }
            get
            {
                return this._erro;
            }
        }

        

        /// <summary>
        /// Needs an open connection. Everything sits in one try with no transaction, so any failure
        /// (database, service, or a null field in a record) ends the sync while rows already
        /// written stay in the table.
        /// </summary>
        public _retPrestadores(OleDbConnection _conexao,webservice wsmj, string _prf, string _cnpj)
        {
            comp = new Comp();
            _erros = new ArrayList();
            _enviados = new int[2];
            tmst = "";

            
            
            try
            {
                // MAX over no matching rows still returns one row holding NULL, and DBNull
                // converts to an empty string, so tmst stays "" when nothing is stored for this
                // prf and cnp.
                Declaracao = "SELECT MAX(tmst) as tmst FROM Prestadores WHERE (prf = @prf) AND (cnp = @cnp)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = _prf;
                Comando.Parameters["cnp"].Value = _cnpj;
                Leitura = Comando.ExecuteReader();

                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }

                Leitura.Close();


                // nPos is still 0 here. This call only decides whether to sync: an empty array or
                // a first record with cod "XXXX" skips the download, and none of its records are
                // written.
                ret = wsmj.RetPrestadores(_prf, _cnpj, comp.pPwd, nPos, tmst);
                if (ret.GetLength(0) > 0)
                {
                    if (((RegPrestadores[])ret)[0].cod.ToString() != "XXXX")
                    {
                        nPos = 0;
                        fim = 0;
                        // fim is set to 1 before each page and back to 0 by any record, so the
                        // loop ends only after a page comes back empty. Example: pages of 100, 100
                        // and 37 records, then an empty one, make four calls at offsets 0, 100,
                        // 200 and 300 and insert 237 rows.
                        while (fim == 0)
                        {
                            // Page requests pass an empty tmst; only the check call above passes
                            // the stored one.
                            ret = wsmj.RetPrestadores(_prf, _cnpj, comp.pPwd, nPos, "");

                            fim = 1;

                            Count = 0;
                            while (Count != ret.Length)
                            {
                                fim = 0; 

                                // Delete then insert replaces a record already held locally
                                // instead of duplicating it, keyed on prf, cnp and cod. The two
                                // statements run separately, so a failure between them leaves that
                                // cod deleted.
                                Declaracao = "DELETE FROM Prestadores WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";
                                Comando = new OleDbCommand(Declaracao, _conexao);
                                Comando.Parameters.Clear();
                                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                                Comando.Parameters["prf"].Value = _prf;
                                Comando.Parameters["cnp"].Value = _cnpj;
                                Comando.Parameters["cod"].Value = ((RegPrestadores[])ret)[Count].cod.ToString();
                                Comando.ExecuteNonQuery();
                                
                                // The 19 parameters below are added in the same order as these
                                // placeholders, since OleDb binds by position.
                                Declaracao = "INSERT INTO Prestadores ( prf,cnp,cod,nom,lgr,num,cpl,bai,cid,cidn,est,cep,ddd,fon,eml,ie,im,sna,tmst"
                                        + ")  VALUES( @prf,@cnp,@cod,@nom,@lgr,@num,@cpl,@bai,@cid,@cidn,@est,@cep,@ddd,@fon,@eml,@ie,@im,@sna,@tmst"
                                        + " )";

                                Comando = new OleDbCommand(Declaracao, _conexao);

                                Comando.Parameters.Clear();

                                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("lgr", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("num", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cpl", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("bai", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cid", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cidn", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("est", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cep", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("ddd", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("fon", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("eml", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("ie", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("im", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("sna", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));
                     
                     
                                // prf and cnp come from the constructor arguments and the other 17
                                // values from the record; a null field makes its ToString throw,
                                // which ends the run through the catch.
                                Comando.Parameters["prf"].Value = _prf;
                                Comando.Parameters["cnp"].Value = _cnpj;
                                Comando.Parameters["cod"].Value = ((RegPrestadores[])ret)[Count].cod.ToString();
                                Comando.Parameters["nom"].Value = ((RegPrestadores[])ret)[Count].nom.ToString();
                                Comando.Parameters["lgr"].Value = ((RegPrestadores[])ret)[Count].lgr.ToString();
                                Comando.Parameters["num"].Value = ((RegPrestadores[])ret)[Count].num.ToString();
                                Comando.Parameters["cpl"].Value = ((RegPrestadores[])ret)[Count].cpl.ToString();
                                Comando.Parameters["bai"].Value = ((RegPrestadores[])ret)[Count].bai.ToString();
                                Comando.Parameters["cid"].Value = ((RegPrestadores[])ret)[Count].cid.ToString();
                                Comando.Parameters["cidn"].Value = ((RegPrestadores[])ret)[Count].cidn.ToString();
                                Comando.Parameters["est"].Value = ((RegPrestadores[])ret)[Count].est.ToString();
                                Comando.Parameters["cep"].Value = ((RegPrestadores[])ret)[Count].cep.ToString();
                                Comando.Parameters["ddd"].Value = ((RegPrestadores[])ret)[Count].ddd.ToString();
                                Comando.Parameters["fon"].Value = ((RegPrestadores[])ret)[Count].fon.ToString();
                                Comando.Parameters["eml"].Value = ((RegPrestadores[])ret)[Count].eml.ToString();
                                Comando.Parameters["ie"].Value = ((RegPrestadores[])ret)[Count].ie.ToString();
                                Comando.Parameters["im"].Value = ((RegPrestadores[])ret)[Count].im.ToString();
                                Comando.Parameters["sna"].Value = ((RegPrestadores[])ret)[Count].sna.ToString();
                                Comando.Parameters["tmst"].Value = ((RegPrestadores[])ret)[Count].tmst.ToString();

                                


                                Comando.ExecuteNonQuery();
                                _enviados[1]++;
                                Count++;
                            }
                            nPos += 100;  
                        }
                        
                    }
                }
            }
            catch (Exception Erro)
            {
                // ToString keeps the message with its stack trace; rows inserted before the
                // failure are still counted in _enviados[1].
                _erros.Add(Erro.ToString());
            }
        }
    }
}
