// Registros e eventos do proxy de webservice.cs (o restante do código gerado a partir do WSDL).
namespace ISSQNOffline.wsoffline {

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegUsers {
        /// <summary>
        /// Every field of the record is a string, including any that may hold numbers or flags, so
        /// readers convert the values themselves. SoapType binds the class to the service's encoded
        /// XML type, and deserialization fills the fields by matching their names, so renaming a
        /// field leaves it empty.
        /// </summary>
        public string prf, prfn, prfc, prfs, prfe, prfdecr, usr, usrn, cnpj, cnpjn, usrie, usrim, usrlgr, usrnum, usrcpl, usrbai, usrcid, usrest, usrcep, adm, ss, ccv, tra, mtg, loc, prs, ott, ctb, fin, aut, nfe, pdsc;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegItens {
        /// <summary>
        /// RegItensAll below has the same seven fields in the same order, but it is a separate
        /// type, so a record of one can't be assigned to a variable of the other; code that treats
        /// both alike has to copy field by field.
        /// </summary>
        public string leg_cod, leg_nom, leg_loc, leg_obs, leg_ori, leg_alq, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegItensAll {
        /// <summary>
        /// Same layout as RegItens, kept as its own class because each type is the element type of
        /// a different result array.
        /// </summary>
        public string leg_cod, leg_nom, leg_loc, leg_obs, leg_ori, leg_alq, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegCidades {
        /// <summary>
        /// tmst closes every Reg record in this file; these classes only carry it as text and
        /// attach no meaning to it.
        /// </summary>
        public string cod, nom, est, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegTipoDoc {
        /// <summary>
        /// The smallest of the Reg records: cod, nom and tmst.
        /// </summary>
        public string cod, nom, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegTomadores {
        /// <summary>
        /// RegPrestadores repeats these fields in the same order and adds sna before tmst.
        /// </summary>
        public string cod, nom, lgr, num, cpl, bai, cid, cidn, est, cep, ddd, fon, eml, ie, im, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegPrestadores {
        /// <summary>
        /// Differs from RegTomadores only by sna.
        /// </summary>
        public string cod, nom, lgr, num, cpl, bai, cid, cidn, est, cep, ddd, fon, eml, ie, im, sna, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegFormularios {
        /// <summary>
        /// RegConjugados is this record with ser added after ctr.
        /// </summary>
        public string ctr, nff, dtl, imp, ent, ano, mes, cnc, nla, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegConjugados {
        /// <summary>
        /// Like RegFormularios plus ser; a value can't be moved from one type to the other without
        /// copying each field.
        /// </summary>
        public string ctr, ser, nff, dtl, imp, ent, ano, mes, cnc, nla, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegContribuintesADM {
        /// <summary>
        /// RegContribuintesADM and RegContribuintesCTB have the same three fields as RegTipoDoc,
        /// yet each is a type of its own.
        /// </summary>
        public string cod, nom, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class RegContribuintesCTB {
        /// <summary>
        /// Same fields as RegContribuintesADM; the two differ only in which result array they fill.
        /// </summary>
        public string cod, nom, tmst;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvTomadores {
        /// <summary>
        /// Each Env type holds only okk, one string. These classes pass on whatever the service
        /// puts there without interpreting it.
        /// </summary>
        public string okk;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvPrestadores {
        /// <summary>
        /// Same single okk field as EnvTomadores.
        /// </summary>
        public string okk;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvDecPrestadores {
        /// <summary>
        /// Same single okk field; callers read it from the first element of the returned array.
        /// </summary>
        public string okk;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvDecConjugadas {
        /// <summary>
        /// Another one-field reply record.
        /// </summary>
        public string okk;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvDecTomadores {
        /// <summary>
        /// Same single okk field as the other Env types.
        /// </summary>
        public string okk;
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    public partial class EnvNfe {
        /// <summary>
        /// Last reply record, with the same single okk field.
        /// </summary>
        public string okk;
    }

    /// <summary>
    /// Signature of the completion event for the users call; the handler receives the args class
    /// declared right after it.
    /// </summary>
    public delegate void RetUsersCompletedEventHandler(object sender, RetUsersCompletedEventArgs e);

    public partial class RetUsersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds what the call returned, with the record array at index 0; it is read only through
        /// Result.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly creates these args. exception, cancelled and
        /// userState go to AsyncCompletedEventArgs, which Result consults.
        /// </summary>
        internal RetUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegUsers[] Result {
            get {
                // Throws InvalidOperationException if the call was cancelled, or a
                // TargetInvocationException wrapping Error if it failed, so a handler should check
                // Error and Cancelled before reading Result.
                this.RaiseExceptionIfNecessary();
                // The cast succeeds only if results[0] is a RegUsers[] or null; a null element
                // gives a null array, not an empty one, so loops over Result need a null check.
                return ((RegUsers[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the items call; every delegate in this file has the same
    /// sender-plus-args shape.
    /// </summary>
    public delegate void RetItensCompletedEventHandler(object sender, RetItensCompletedEventArgs e);

    public partial class RetItensCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Same role as in the users args: the returned array sits at index 0.
        /// </summary>
        private object[] results;

        internal RetItensCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Each read repeats the error check before returning the array, so reading Result twice
        /// after a failure throws twice.
        /// </summary>
        public RegItens[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegItens[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the all-items call.
    /// </summary>
    public delegate void RetItensAllCompletedEventHandler(object sender, RetItensAllCompletedEventArgs e);

    public partial class RetItensAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetItensAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Returns RegItensAll[], not RegItens[], even though the records look alike.
        /// </summary>
        public RegItensAll[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegItensAll[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the cities call.
    /// </summary>
    public delegate void RetCidadesCompletedEventHandler(object sender, RetCidadesCompletedEventArgs e);

    public partial class RetCidadesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetCidadesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Every read of Result is guarded by RaiseExceptionIfNecessary before the cast.
        /// </summary>
        public RegCidades[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegCidades[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the document-type call.
    /// </summary>
    public delegate void RetTipoDocCompletedEventHandler(object sender, RetTipoDocCompletedEventArgs e);

    public partial class RetTipoDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetTipoDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegTipoDoc[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The array is returned as stored, without copying, so changes to its elements are
                // seen by anyone else holding the same args.
                return ((RegTipoDoc[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the tomadores call.
    /// </summary>
    public delegate void RetTomadoresCompletedEventHandler(object sender, RetTomadoresCompletedEventArgs e);

    public partial class RetTomadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetTomadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegTomadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null results[0] gives a null array here too.
                return ((RegTomadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the prestadores call.
    /// </summary>
    public delegate void RetPrestadoresCompletedEventHandler(object sender, RetPrestadoresCompletedEventArgs e);

    public partial class RetPrestadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetPrestadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegPrestadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Elements are RegPrestadores, which carry sna in addition to the RegTomadores
                // fields.
                return ((RegPrestadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the formularios call.
    /// </summary>
    public delegate void RetFormulariosCompletedEventHandler(object sender, RetFormulariosCompletedEventArgs e);

    public partial class RetFormulariosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetFormulariosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegFormularios[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegFormularios[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the conjugados call.
    /// </summary>
    public delegate void RetConjugadosCompletedEventHandler(object sender, RetConjugadosCompletedEventArgs e);

    public partial class RetConjugadosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetConjugadosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegConjugados[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegConjugados[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the ADM contributors call.
    /// </summary>
    public delegate void RetContribuintesADMCompletedEventHandler(object sender, RetContribuintesADMCompletedEventArgs e);

    public partial class RetContribuintesADMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetContribuintesADMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegContribuintesADM[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegContribuintesADM[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the CTB contributors call.
    /// </summary>
    public delegate void RetContribuintesCTBCompletedEventHandler(object sender, RetContribuintesCTBCompletedEventArgs e);

    public partial class RetContribuintesCTBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal RetContribuintesCTBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public RegContribuintesCTB[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegContribuintesCTB[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// From here on, the args belong to the sending calls, and Result yields the one-field Env
    /// records.
    /// </summary>
    public delegate void EnvTomadoresCompletedEventHandler(object sender, EnvTomadoresCompletedEventArgs e);

    public partial class EnvTomadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvTomadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvTomadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The reply comes back as an array even though each Env record carries only okk;
                // callers look at the elements themselves.
                return ((EnvTomadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for sending prestadores.
    /// </summary>
    public delegate void EnvPrestadoresCompletedEventHandler(object sender, EnvPrestadoresCompletedEventArgs e);

    public partial class EnvPrestadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvPrestadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvPrestadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnvPrestadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the EnvDecPrestadores send.
    /// </summary>
    public delegate void EnvDecPrestadoresCompletedEventHandler(object sender, EnvDecPrestadoresCompletedEventArgs e);

    public partial class EnvDecPrestadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvDecPrestadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvDecPrestadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnvDecPrestadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the EnvDecConjugadas send.
    /// </summary>
    public delegate void EnvDecConjugadasCompletedEventHandler(object sender, EnvDecConjugadasCompletedEventArgs e);

    public partial class EnvDecConjugadasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvDecConjugadasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvDecConjugadas[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnvDecConjugadas[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the EnvDecTomadores send.
    /// </summary>
    public delegate void EnvDecTomadoresCompletedEventHandler(object sender, EnvDecTomadoresCompletedEventArgs e);

    public partial class EnvDecTomadoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvDecTomadoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvDecTomadores[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnvDecTomadores[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion signature for the EnvNfe send, the last pairing of delegate and args in this
    /// file.
    /// </summary>
    public delegate void EnvNfeCompletedEventHandler(object sender, EnvNfeCompletedEventArgs e);

    public partial class EnvNfeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EnvNfeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EnvNfe[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // As with every Result here, a cancelled or failed call throws before this cast is
                // reached.
                return ((EnvNfe[])(this.results[0]));
            }
        }
    }
}
