/*
 * Refreshes the local TipoDoc table for one prf from the web service, doing all its work in the
 * constructor. The newest stored tmst goes into a check call; unless that answer is empty or
 * begins with cod "XXXX", all TipoDoc rows for the prf are deleted and pages fetched at offsets 0,
 * 100, 200 and so on are inserted. The delete and inserts run in one transaction, committed after
 * an empty page ends the loop. pEnviados[1] then counts inserted rows and pErros holds the
 * exception text of a failed run.
 */
using System;

using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using ISSQNOffline.wsoffline;

namespace ISSQNOffline
{
    class _retTipoDoc 
    {
        private OleDbCommand Comando;
        /// <summary>
        /// Stays null unless the check call leads to a sync, which tells the catch whether there is
        /// anything to roll back.
        /// </summary>
        private OleDbTransaction Transacao;
        private OleDbDataReader Leitura;
        private string Declaracao;
        private Comp comp; 
        private ArrayList _erros;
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

        

        public _retTipoDoc(OleDbConnection _conexao, webservice wsmj, string _prf, string _cnpj)
        {
            comp = new Comp();
            _erros = new ArrayList();
            _enviados = new int[2];
            tmst = "";
            
            try
            {
                // The local filter and the delete use prf only; _cnpj is sent to the service and
                // nowhere else.
                Declaracao = "SELECT MAX(tmst) as tmst FROM TipoDoc WHERE (prf = @prf)";
                Comando = new OleDbCommand(Declaracao, _conexao);
                Comando.Parameters.Clear();
                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));

                Comando.Parameters["prf"].Value = _prf;
                Leitura = Comando.ExecuteReader(); 


                while (Leitura.Read())
                {
                    tmst = Leitura["tmst"].ToString();
                }

                Leitura.Close();
                

                // Offset 0 with the stored tmst, or "" when MAX found no rows, since DBNull
                // converts to an empty string. The records of this call are only inspected, never
                // written.
                ret = wsmj.RetTipoDoc(_prf, _cnpj, comp.pPwd, 0, tmst);
                if (ret.GetLength(0) > 0 && ((RegTipoDoc[])ret)[0].cod.ToString()!="XXXX")
                {

                        // The delete takes effect only together with the new rows at Commit. If
                        // the first page call returns nothing, the commit leaves the prf with no
                        // rows.
                        Transacao = _conexao.BeginTransaction();
                        Declaracao = "DELETE FROM TipoDoc WHERE (prf = @prf)";
                        // While the transaction is pending, OleDb rejects commands on this
                        // connection that do not carry it, so each command below is built with
                        // Transacao.
                        Comando = new OleDbCommand(Declaracao, _conexao, Transacao);
                        Comando.Parameters.Clear();
                        Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                        Comando.Parameters["prf"].Value = _prf;
                        Comando.ExecuteNonQuery();


                        nPos = 0;
                        fim = 0;
                        // Example: pages of 100, then 20, then 0 records give three calls at
                        // offsets 0, 100 and 200 and 120 inserts.
                        while (fim == 0)
                        {
                            ret = wsmj.RetTipoDoc(_prf, _cnpj, comp.pPwd, nPos, "");

                            fim = 1;

                            Count = 0;
                            while (Count != ret.Length)
                            {
                                fim = 0;

                                // No per-record delete here, because every row of the prf was
                                // deleted above inside the same transaction.
                                Declaracao = "INSERT INTO TipoDoc ( prf,cod,nom,tmst"
                                        + ")  VALUES( @prf,@cod,@nom,@tmst"
                                        + " )";

                                Comando = new OleDbCommand(Declaracao, _conexao, Transacao);

                                Comando.Parameters.Clear();

                                Comando.Parameters.Add(new OleDbParameter("prf", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("cod", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("nom", OleDbType.VarChar));
                                Comando.Parameters.Add(new OleDbParameter("tmst", OleDbType.VarChar));

                                Comando.Parameters["prf"].Value = _prf;
                                Comando.Parameters["cod"].Value = ((RegTipoDoc[])ret)[Count].cod.ToString();
                                Comando.Parameters["nom"].Value = ((RegTipoDoc[])ret)[Count].nom.ToString();
                                Comando.Parameters["tmst"].Value = ((RegTipoDoc[])ret)[Count].tmst.ToString();

                                Comando.ExecuteNonQuery();
                                _enviados[1]++;
                                Count++;
                            }
                            nPos += 100;
                        }
                        Transacao.Commit();
                    }
                
            }
            catch (Exception Erro)
            {
                // A failure after the DELETE rolls it back with the types inserted so far. The
                // exception text goes to pErros.
                if (Transacao != null) Transacao.Rollback();
                _erros.Add(Erro.ToString());
            }
        }
    }
}
