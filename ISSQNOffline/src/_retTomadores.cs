/*
 * Merges the Tomadores records of one prf/cnpj pair from the web service into the local table,
 * with all of the work done in the constructor. Unlike the other downloads, it does not clear the
 * pair first. Each record deletes any row with the same prf, cnp and cod and then inserts the new
 * values, so local rows that the service no longer sends stay in place. No transaction is opened,
 * so each statement takes effect on its own. Inserted rows are counted in pEnviados[1], and
 * exception text goes to pErros.
 */
using System;
using System.Collections;
using System.Data.OleDb;

namespace ISSQNOffline
{
    class _retTomadores
    {
        OleDbCommand Comando;
        OleDbDataReader Leitura;
        String Declaracao;
        Comp comp = new Comp();
        ArrayList _erros = new ArrayList();
        int[] _enviados = new int[2];
        Boolean _erro;
        Int32 nPos, fim, Count;
        Array ret;
        String tmst = "";
        #region Propriedades

        public int[] pEnviados
        {
            get
            {
                return _enviados;
            }
            set
            {
                _enviados = value;
            }
        }
        public ArrayList pErros
        {
            get
            {
                return _erros;
            }
        }
        public Boolean erro
        {
            get
            {
                return _erro;
            }
            set
            {
                _erro = value;
            }
        }

        #endregion
        public _retTomadores(
            OleDbConnection _conexao,
            wsoffline.webservice wsmj,
            String _prf,
            String _cnpj)
        {
            try
            {

                // The timestamp is taken per pair, so other pairs' rows in Tomadores do not change
                // what is sent to the probe.
                Declaracao = "SELECT MAX(tmst) as tmst FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp)";

                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                Comando.Parameters["prf"].Value = (_prf);
                Comando.Parameters["cnp"].Value = (_cnpj);
                Leitura = Comando.ExecuteReader();

                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }
                Leitura.Close();

                

                // nPos is still 0 here as an unassigned field, so the probe requests the first
                // page with the stored tmst. Its result only decides whether the merge runs.
                ret = wsmj.RetTomadores(_prf, _cnpj, comp.pPwd, nPos, tmst);

                // The length check guards the [0] index. A first record whose cod equals "XXXX"
                // leaves the table as it is.
                if (ret.GetLength(0) > 0 && ((wsoffline.RegTomadores[])ret)[0].cod.ToString() != "XXXX")
                {
                    // Paging restarts at offset 0 with fim cleared, so the loop is entered and
                    // begins from the first page.
                    nPos = 0;
                    fim = 0;

                    // The loop ends at the first empty page. Only a processed record resets fim to
                    // 0, and nPos advances by 100 after each page.
                    while (fim == 0)
                    {
                        ret = wsmj.RetTomadores(_prf, _cnpj, comp.pPwd, nPos, "");
                        fim = 1;
                        Count = 0;

                        while (Count != ret.Length)
                        {
                            fim = 0;

                            // Deleting by the full key before inserting turns each insert into a
                            // replace. If cod "15" is already stored for the pair, that row is
                            // removed and rewritten with the service's values, and a new cod is
                            // simply added. If a cod appears twice in the download, the later
                            // record is the one kept.
                            Declaracao = "DELETE FROM Tomadores WHERE (prf = @prf) AND (cnp = @cnp) AND (cod = @cod)";

                            // No transaction is passed, which matches the connection having none
                            // open here. Each delete is applied as soon as it runs.
                            Comando = new OleDbCommand(Declaracao, _conexao);
                            Comando.Parameters.Clear();
                            Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cnp", OleDbType.VarChar));
                            Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                            
                            Comando.Parameters["prf"].Value = (_prf);
                            Comando.Parameters["cnp"].Value = (_cnpj);
                            Comando.Parameters["cod"].Value = ((wsoffline.RegTomadores[])ret)[Count].cod.ToString();
                            Comando.ExecuteNonQuery();
                            
                            Declaracao = "INSERT INTO Tomadores ( prf,cnp,cod,nom,lgr,num,cpl,bai,cid,cidn,est,cep,ddd,fon,eml,ie,im,tmst ) " +
                                                            " VALUES( @prf,@cnp,@cod,@nom,@lgr,@num,@cpl,@bai,@cid,@cidn,@est,@cep,@ddd,@fon,@eml,@ie,@im,@tmst )";

                            Comando = new OleDbCommand(Declaracao, _conexao);
                            Comando.Parameters.Clear();
                            // Eighteen parameters are bound by position. Their Add order must
                            // match the column list and the @ markers one for one.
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
                            Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                            Comando.Parameters["prf"].Value = (_prf);
                            Comando.Parameters["cnp"].Value = (_cnpj);
                            Comando.Parameters["cod"].Value = ((wsoffline.RegTomadores[])ret)[Count].cod.ToString();
                            Comando.Parameters["nom"].Value = ((wsoffline.RegTomadores[])ret)[Count].nom.ToString();
                            Comando.Parameters["lgr"].Value = ((wsoffline.RegTomadores[])ret)[Count].lgr.ToString();
                            Comando.Parameters["num"].Value = ((wsoffline.RegTomadores[])ret)[Count].num.ToString();
                            Comando.Parameters["cpl"].Value = ((wsoffline.RegTomadores[])ret)[Count].cpl.ToString();
                            Comando.Parameters["bai"].Value = ((wsoffline.RegTomadores[])ret)[Count].bai.ToString();
                            Comando.Parameters["cid"].Value = ((wsoffline.RegTomadores[])ret)[Count].cid.ToString();
                            Comando.Parameters["cidn"].Value = ((wsoffline.RegTomadores[])ret)[Count].cidn.ToString();
                            Comando.Parameters["est"].Value = ((wsoffline.RegTomadores[])ret)[Count].est.ToString();
                            Comando.Parameters["cep"].Value = ((wsoffline.RegTomadores[])ret)[Count].cep.ToString();
                            Comando.Parameters["ddd"].Value = ((wsoffline.RegTomadores[])ret)[Count].ddd.ToString();
                            Comando.Parameters["fon"].Value = ((wsoffline.RegTomadores[])ret)[Count].fon.ToString();
                            Comando.Parameters["eml"].Value = ((wsoffline.RegTomadores[])ret)[Count].eml.ToString();
                            Comando.Parameters["ie"].Value = ((wsoffline.RegTomadores[])ret)[Count].ie.ToString();
                            Comando.Parameters["im"].Value = ((wsoffline.RegTomadores[])ret)[Count].im.ToString();
                            Comando.Parameters["tmst"].Value = ((wsoffline.RegTomadores[])ret)[Count].tmst.ToString();

                            Comando.ExecuteNonQuery();
                            // The counter goes up once per inserted record, whether that record
                            // replaced an existing row or added a new one.
                            _enviados[1]++;
                            Count += 1;
                        }
                        nPos += 100;
                    }
                }
            }
            catch (Exception t)
            {
                // Nothing is rolled back here. Records written before the exception stay in the
                // table, and if the failure falls between a record's delete and its insert, that
                // cod is left without a row.
                _erros.Add(t.ToString());
            }
        }
    }

}
