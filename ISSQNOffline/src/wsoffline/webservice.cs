namespace ISSQNOffline.wsoffline {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="webserviceBinding", Namespace="http://203.0.113.10/issqn/ws/wsoffline.php")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvNfe))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvDecTomadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvDecConjugadas))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvDecPrestadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvPrestadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnvTomadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegContribuintesCTB))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegContribuintesADM))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegConjugados))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegFormularios))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegPrestadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegTomadores))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegTipoDoc))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegCidades))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegItensAll))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegItens))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RegUsers))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    public class webservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RetUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetItensOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetItensAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetCidadesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetTipoDocOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetTomadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetPrestadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetFormulariosOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetConjugadosOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetContribuintesADMOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetContribuintesCTBOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvTomadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvPrestadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvDecPrestadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvDecConjugadasOperationCompleted;

        private System.Threading.SendOrPostCallback EnvDecTomadoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnvNfeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public webservice() {
            this.Url = global::ISSQNOffline.Properties.Settings.Default.FGOffline_wsoffline_webservice;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event RetUsersCompletedEventHandler RetUsersCompleted;
        
        public event RetItensCompletedEventHandler RetItensCompleted;
        
        public event RetItensAllCompletedEventHandler RetItensAllCompleted;
        
        public event RetCidadesCompletedEventHandler RetCidadesCompleted;
        
        public event RetTipoDocCompletedEventHandler RetTipoDocCompleted;
        
        public event RetTomadoresCompletedEventHandler RetTomadoresCompleted;
        
        public event RetPrestadoresCompletedEventHandler RetPrestadoresCompleted;
        
        public event RetFormulariosCompletedEventHandler RetFormulariosCompleted;
        
        public event RetConjugadosCompletedEventHandler RetConjugadosCompleted;
        
        public event RetContribuintesADMCompletedEventHandler RetContribuintesADMCompleted;
        
        public event RetContribuintesCTBCompletedEventHandler RetContribuintesCTBCompleted;
        
        public event EnvTomadoresCompletedEventHandler EnvTomadoresCompleted;
        
        public event EnvPrestadoresCompletedEventHandler EnvPrestadoresCompleted;
        
        public event EnvDecPrestadoresCompletedEventHandler EnvDecPrestadoresCompleted;
        
        public event EnvDecConjugadasCompletedEventHandler EnvDecConjugadasCompleted;
        
        public event EnvDecTomadoresCompletedEventHandler EnvDecTomadoresCompleted;
        
        public event EnvNfeCompletedEventHandler EnvNfeCompleted;

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetUsers", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegUsers[] RetUsers(string user, string pass) {
            object[] results = this.Invoke("RetUsers", new object[] {
                        user,
                        pass});
            return ((RegUsers[])(results[0]));
        }
        
        public void RetUsersAsync(string user, string pass) {
            this.RetUsersAsync(user, pass, null);
        }
        
        public void RetUsersAsync(string user, string pass, object userState) {
            if ((this.RetUsersOperationCompleted == null)) {
                this.RetUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetUsersOperationCompleted);
            }
            this.InvokeAsync("RetUsers", new object[] {
                        user,
                        pass}, this.RetUsersOperationCompleted, userState);
        }
        
        private void OnRetUsersOperationCompleted(object arg) {
            if ((this.RetUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetUsersCompleted(this, new RetUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetItens", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegItens[] RetItens(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetItens", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegItens[])(results[0]));
        }
        
        public void RetItensAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetItensAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetItensAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetItensOperationCompleted == null)) {
                this.RetItensOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetItensOperationCompleted);
            }
            this.InvokeAsync("RetItens", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetItensOperationCompleted, userState);
        }
        
        private void OnRetItensOperationCompleted(object arg) {
            if ((this.RetItensCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetItensCompleted(this, new RetItensCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetItensAll", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegItensAll[] RetItensAll(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetItensAll", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegItensAll[])(results[0]));
        }
        
        public void RetItensAllAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetItensAllAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetItensAllAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetItensAllOperationCompleted == null)) {
                this.RetItensAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetItensAllOperationCompleted);
            }
            this.InvokeAsync("RetItensAll", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetItensAllOperationCompleted, userState);
        }
        
        private void OnRetItensAllOperationCompleted(object arg) {
            if ((this.RetItensAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetItensAllCompleted(this, new RetItensAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetCidades", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegCidades[] RetCidades(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetCidades", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegCidades[])(results[0]));
        }
        
        public void RetCidadesAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetCidadesAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetCidadesAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetCidadesOperationCompleted == null)) {
                this.RetCidadesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetCidadesOperationCompleted);
            }
            this.InvokeAsync("RetCidades", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetCidadesOperationCompleted, userState);
        }
        
        private void OnRetCidadesOperationCompleted(object arg) {
            if ((this.RetCidadesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetCidadesCompleted(this, new RetCidadesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetTipoDoc", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegTipoDoc[] RetTipoDoc(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetTipoDoc", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegTipoDoc[])(results[0]));
        }
        
        public void RetTipoDocAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetTipoDocAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetTipoDocAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetTipoDocOperationCompleted == null)) {
                this.RetTipoDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetTipoDocOperationCompleted);
            }
            this.InvokeAsync("RetTipoDoc", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetTipoDocOperationCompleted, userState);
        }
        
        private void OnRetTipoDocOperationCompleted(object arg) {
            if ((this.RetTipoDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetTipoDocCompleted(this, new RetTipoDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetTomadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegTomadores[] RetTomadores(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegTomadores[])(results[0]));
        }
        
        public void RetTomadoresAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetTomadoresAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetTomadoresAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetTomadoresOperationCompleted == null)) {
                this.RetTomadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetTomadoresOperationCompleted);
            }
            this.InvokeAsync("RetTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetTomadoresOperationCompleted, userState);
        }
        
        private void OnRetTomadoresOperationCompleted(object arg) {
            if ((this.RetTomadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetTomadoresCompleted(this, new RetTomadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetPrestadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegPrestadores[] RetPrestadores(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegPrestadores[])(results[0]));
        }
        
        public void RetPrestadoresAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetPrestadoresAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetPrestadoresAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetPrestadoresOperationCompleted == null)) {
                this.RetPrestadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetPrestadoresOperationCompleted);
            }
            this.InvokeAsync("RetPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetPrestadoresOperationCompleted, userState);
        }
        
        private void OnRetPrestadoresOperationCompleted(object arg) {
            if ((this.RetPrestadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetPrestadoresCompleted(this, new RetPrestadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetFormularios", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegFormularios[] RetFormularios(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetFormularios", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegFormularios[])(results[0]));
        }
        
        public void RetFormulariosAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetFormulariosAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetFormulariosAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetFormulariosOperationCompleted == null)) {
                this.RetFormulariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetFormulariosOperationCompleted);
            }
            this.InvokeAsync("RetFormularios", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetFormulariosOperationCompleted, userState);
        }
        
        private void OnRetFormulariosOperationCompleted(object arg) {
            if ((this.RetFormulariosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetFormulariosCompleted(this, new RetFormulariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetConjugados", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegConjugados[] RetConjugados(string prf, string usr, string snh, int pos, string tmst) {
            object[] results = this.Invoke("RetConjugados", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst});
            return ((RegConjugados[])(results[0]));
        }
        
        public void RetConjugadosAsync(string prf, string usr, string snh, int pos, string tmst) {
            this.RetConjugadosAsync(prf, usr, snh, pos, tmst, null);
        }
        
        public void RetConjugadosAsync(string prf, string usr, string snh, int pos, string tmst, object userState) {
            if ((this.RetConjugadosOperationCompleted == null)) {
                this.RetConjugadosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetConjugadosOperationCompleted);
            }
            this.InvokeAsync("RetConjugados", new object[] {
                        prf,
                        usr,
                        snh,
                        pos,
                        tmst}, this.RetConjugadosOperationCompleted, userState);
        }
        
        private void OnRetConjugadosOperationCompleted(object arg) {
            if ((this.RetConjugadosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetConjugadosCompleted(this, new RetConjugadosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetContribuintesADM", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegContribuintesADM[] RetContribuintesADM(string usr, string snh, int pos) {
            object[] results = this.Invoke("RetContribuintesADM", new object[] {
                        usr,
                        snh,
                        pos});
            return ((RegContribuintesADM[])(results[0]));
        }
        
        public void RetContribuintesADMAsync(string usr, string snh, int pos) {
            this.RetContribuintesADMAsync(usr, snh, pos, null);
        }
        
        public void RetContribuintesADMAsync(string usr, string snh, int pos, object userState) {
            if ((this.RetContribuintesADMOperationCompleted == null)) {
                this.RetContribuintesADMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetContribuintesADMOperationCompleted);
            }
            this.InvokeAsync("RetContribuintesADM", new object[] {
                        usr,
                        snh,
                        pos}, this.RetContribuintesADMOperationCompleted, userState);
        }
        
        private void OnRetContribuintesADMOperationCompleted(object arg) {
            if ((this.RetContribuintesADMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetContribuintesADMCompleted(this, new RetContribuintesADMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/RetContribuintesCTB", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public RegContribuintesCTB[] RetContribuintesCTB(string usr, string snh, int pos) {
            object[] results = this.Invoke("RetContribuintesCTB", new object[] {
                        usr,
                        snh,
                        pos});
            return ((RegContribuintesCTB[])(results[0]));
        }
        
        public void RetContribuintesCTBAsync(string usr, string snh, int pos) {
            this.RetContribuintesCTBAsync(usr, snh, pos, null);
        }
        
        public void RetContribuintesCTBAsync(string usr, string snh, int pos, object userState) {
            if ((this.RetContribuintesCTBOperationCompleted == null)) {
                this.RetContribuintesCTBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetContribuintesCTBOperationCompleted);
            }
            this.InvokeAsync("RetContribuintesCTB", new object[] {
                        usr,
                        snh,
                        pos}, this.RetContribuintesCTBOperationCompleted, userState);
        }
        
        private void OnRetContribuintesCTBOperationCompleted(object arg) {
            if ((this.RetContribuintesCTBCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetContribuintesCTBCompleted(this, new RetContribuintesCTBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvTomadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvTomadores[] EnvTomadores(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im) {
            object[] results = this.Invoke("EnvTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        cod,
                        nom,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cep,
                        ddd,
                        fon,
                        eml,
                        ie,
                        im});
            return ((EnvTomadores[])(results[0]));
        }
        
        public void EnvTomadoresAsync(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im) {
            this.EnvTomadoresAsync(prf, usr, snh, cod, nom, lgr, num, cpl, bai, cep, ddd, fon, eml, ie, im, null);
        }
        
        public void EnvTomadoresAsync(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im, object userState) {
            if ((this.EnvTomadoresOperationCompleted == null)) {
                this.EnvTomadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvTomadoresOperationCompleted);
            }
            this.InvokeAsync("EnvTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        cod,
                        nom,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cep,
                        ddd,
                        fon,
                        eml,
                        ie,
                        im}, this.EnvTomadoresOperationCompleted, userState);
        }
        
        private void OnEnvTomadoresOperationCompleted(object arg) {
            if ((this.EnvTomadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvTomadoresCompleted(this, new EnvTomadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvPrestadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvPrestadores[] EnvPrestadores(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im, string sna) {
            object[] results = this.Invoke("EnvPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        cod,
                        nom,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cep,
                        ddd,
                        fon,
                        eml,
                        ie,
                        im,
                        sna});
            return ((EnvPrestadores[])(results[0]));
        }
        
        public void EnvPrestadoresAsync(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im, string sna) {
            this.EnvPrestadoresAsync(prf, usr, snh, cod, nom, lgr, num, cpl, bai, cep, ddd, fon, eml, ie, im, sna, null);
        }
        
        public void EnvPrestadoresAsync(string prf, string usr, string snh, string cod, string nom, string lgr, string num, string cpl, string bai, string cep, string ddd, string fon, string eml, string ie, string im, string sna, object userState) {
            if ((this.EnvPrestadoresOperationCompleted == null)) {
                this.EnvPrestadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvPrestadoresOperationCompleted);
            }
            this.InvokeAsync("EnvPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        cod,
                        nom,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cep,
                        ddd,
                        fon,
                        eml,
                        ie,
                        im,
                        sna}, this.EnvPrestadoresOperationCompleted, userState);
        }
        
        private void OnEnvPrestadoresOperationCompleted(object arg) {
            if ((this.EnvPrestadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvPrestadoresCompleted(this, new EnvPrestadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvDecPrestadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvDecPrestadores[] EnvDecPrestadores(string prf, string usr, string snh, string ano, string mes, string ctr, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per) {
            object[] results = this.Invoke("EnvDecPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        ctr,
                        cnpj,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        tipo,
                        per});
            return ((EnvDecPrestadores[])(results[0]));
        }
        
        public void EnvDecPrestadoresAsync(string prf, string usr, string snh, string ano, string mes, string ctr, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per) {
            this.EnvDecPrestadoresAsync(prf, usr, snh, ano, mes, ctr, cnpj, dia, dat, impret, val, valtrib, iss, benef, issret, ded, obs, aliq1, aliq2, aliq3, val1, val2, val3, ativ1, ativ2, ativ3, dte, item1, item2, item3, cid1, cid2, cid3, cidn1, cidn2, cidn3, locr1, locr2, locr3, tipo, per, null);
        }
        
        public void EnvDecPrestadoresAsync(string prf, string usr, string snh, string ano, string mes, string ctr, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per, object userState) {
            if ((this.EnvDecPrestadoresOperationCompleted == null)) {
                this.EnvDecPrestadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvDecPrestadoresOperationCompleted);
            }
            this.InvokeAsync("EnvDecPrestadores", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        ctr,
                        cnpj,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        tipo,
                        per}, this.EnvDecPrestadoresOperationCompleted, userState);
        }
        
        private void OnEnvDecPrestadoresOperationCompleted(object arg) {
            if ((this.EnvDecPrestadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvDecPrestadoresCompleted(this, new EnvDecPrestadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvDecConjugadas", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvDecConjugadas[] EnvDecConjugadas(string prf, string usr, string snh, string ano, string mes, string ctr, string ser, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per) {
            object[] results = this.Invoke("EnvDecConjugadas", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        ctr,
                        ser,
                        cnpj,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        tipo,
                        per});
            return ((EnvDecConjugadas[])(results[0]));
        }
        
        public void EnvDecConjugadasAsync(string prf, string usr, string snh, string ano, string mes, string ctr, string ser, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per) {
            this.EnvDecConjugadasAsync(prf, usr, snh, ano, mes, ctr, ser, cnpj, dia, dat, impret, val, valtrib, iss, benef, issret, ded, obs, aliq1, aliq2, aliq3, val1, val2, val3, ativ1, ativ2, ativ3, dte, item1, item2, item3, cid1, cid2, cid3, cidn1, cidn2, cidn3, locr1, locr2, locr3, tipo, per, null);
        }
        
        public void EnvDecConjugadasAsync(string prf, string usr, string snh, string ano, string mes, string ctr, string ser, string cnpj, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string tipo, string per, object userState) {
            if ((this.EnvDecConjugadasOperationCompleted == null)) {
                this.EnvDecConjugadasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvDecConjugadasOperationCompleted);
            }
            this.InvokeAsync("EnvDecConjugadas", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        ctr,
                        ser,
                        cnpj,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        tipo,
                        per}, this.EnvDecConjugadasOperationCompleted, userState);
        }
        
        private void OnEnvDecConjugadasOperationCompleted(object arg) {
            if ((this.EnvDecConjugadasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvDecConjugadasCompleted(this, new EnvDecConjugadasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvDecTomadores", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvDecTomadores[] EnvDecTomadores(string prf, string usr, string snh, string ano, string mes, string cnpj, string tip, string ctr, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string per) {
            object[] results = this.Invoke("EnvDecTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        cnpj,
                        tip,
                        ctr,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        per});
            return ((EnvDecTomadores[])(results[0]));
        }
        
        public void EnvDecTomadoresAsync(string prf, string usr, string snh, string ano, string mes, string cnpj, string tip, string ctr, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string per) {
            this.EnvDecTomadoresAsync(prf, usr, snh, ano, mes, cnpj, tip, ctr, dia, dat, impret, val, valtrib, iss, benef, issret, ded, obs, aliq1, aliq2, aliq3, val1, val2, val3, ativ1, ativ2, ativ3, dte, item1, item2, item3, cid1, cid2, cid3, cidn1, cidn2, cidn3, locr1, locr2, locr3, per, null);
        }
        
        public void EnvDecTomadoresAsync(string prf, string usr, string snh, string ano, string mes, string cnpj, string tip, string ctr, string dia, string dat, string impret, string val, string valtrib, string iss, string benef, string issret, string ded, string obs, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string ativ1, string ativ2, string ativ3, string dte, string item1, string item2, string item3, string cid1, string cid2, string cid3, string cidn1, string cidn2, string cidn3, string locr1, string locr2, string locr3, string per, object userState) {
            if ((this.EnvDecTomadoresOperationCompleted == null)) {
                this.EnvDecTomadoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvDecTomadoresOperationCompleted);
            }
            this.InvokeAsync("EnvDecTomadores", new object[] {
                        prf,
                        usr,
                        snh,
                        ano,
                        mes,
                        cnpj,
                        tip,
                        ctr,
                        dia,
                        dat,
                        impret,
                        val,
                        valtrib,
                        iss,
                        benef,
                        issret,
                        ded,
                        obs,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        ativ1,
                        ativ2,
                        ativ3,
                        dte,
                        item1,
                        item2,
                        item3,
                        cid1,
                        cid2,
                        cid3,
                        cidn1,
                        cidn2,
                        cidn3,
                        locr1,
                        locr2,
                        locr3,
                        per}, this.EnvDecTomadoresOperationCompleted, userState);
        }
        
        private void OnEnvDecTomadoresOperationCompleted(object arg) {
            if ((this.EnvDecTomadoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvDecTomadoresCompleted(this, new EnvDecTomadoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://www.issqn-host.example/issqn/ws/wsoffline.php/EnvNfe", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public EnvNfe[] EnvNfe(string prf, string usr, string snh, string ctr, string cnpj, string cnpjn, string ie, string im, string lgr, string num, string cpl, string bai, string cid, string est, string cep, string fon, string mail, string dat, string f1n, string f1d, string f1v, string f2n, string f2d, string f2v, string f3n, string f3d, string f3v, string f4n, string f4d, string f4v, string f5n, string f5d, string f5v, string f6n, string f6d, string f6v, string item1, string item2, string item3, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string locr1, string locr2, string locr3, string loc, string ret, string txt, string val, string valtrib, string iss, string issret, string desci, string desco, string binss, string birrf, string bcsll, string bpis, string bcofins, string ainss, string airrf, string acsll, string apis, string acofins, string inss, string irrf, string csll, string pis, string cofins, string per, string per2, string valid, string usuario) {
            object[] results = this.Invoke("EnvNfe", new object[] {
                        prf,
                        usr,
                        snh,
                        ctr,
                        cnpj,
                        cnpjn,
                        ie,
                        im,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cid,
                        est,
                        cep,
                        fon,
                        mail,
                        dat,
                        f1n,
                        f1d,
                        f1v,
                        f2n,
                        f2d,
                        f2v,
                        f3n,
                        f3d,
                        f3v,
                        f4n,
                        f4d,
                        f4v,
                        f5n,
                        f5d,
                        f5v,
                        f6n,
                        f6d,
                        f6v,
                        item1,
                        item2,
                        item3,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        locr1,
                        locr2,
                        locr3,
                        loc,
                        ret,
                        txt,
                        val,
                        valtrib,
                        iss,
                        issret,
                        desci,
                        desco,
                        binss,
                        birrf,
                        bcsll,
                        bpis,
                        bcofins,
                        ainss,
                        airrf,
                        acsll,
                        apis,
                        acofins,
                        inss,
                        irrf,
                        csll,
                        pis,
                        cofins,
                        per,
                        per2,
                        valid,
                        usuario});
            return ((EnvNfe[])(results[0]));
        }
        
        public void EnvNfeAsync(string prf, string usr, string snh, string ctr, string cnpj, string cnpjn, string ie, string im, string lgr, string num, string cpl, string bai, string cid, string est, string cep, string fon, string mail, string dat, string f1n, string f1d, string f1v, string f2n, string f2d, string f2v, string f3n, string f3d, string f3v, string f4n, string f4d, string f4v, string f5n, string f5d, string f5v, string f6n, string f6d, string f6v, string item1, string item2, string item3, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string locr1, string locr2, string locr3, string loc, string ret, string txt, string val, string valtrib, string iss, string issret, string desci, string desco, string binss, string birrf, string bcsll, string bpis, string bcofins, string ainss, string airrf, string acsll, string apis, string acofins, string inss, string irrf, string csll, string pis, string cofins, string per, string per2, string valid, string usuario) {
            this.EnvNfeAsync(prf, usr, snh, ctr, cnpj, cnpjn, ie, im, lgr, num, cpl, bai, cid, est, cep, fon, mail, dat, f1n, f1d, f1v, f2n, f2d, f2v, f3n, f3d, f3v, f4n, f4d, f4v, f5n, f5d, f5v, f6n, f6d, f6v, item1, item2, item3, aliq1, aliq2, aliq3, val1, val2, val3, locr1, locr2, locr3, loc, ret, txt, val, valtrib, iss, issret, desci, desco, binss, birrf, bcsll, bpis, bcofins, ainss, airrf, acsll, apis, acofins, inss, irrf, csll, pis, cofins, per, per2, valid, usuario, null);
        }
        
        public void EnvNfeAsync(string prf, string usr, string snh, string ctr, string cnpj, string cnpjn, string ie, string im, string lgr, string num, string cpl, string bai, string cid, string est, string cep, string fon, string mail, string dat, string f1n, string f1d, string f1v, string f2n, string f2d, string f2v, string f3n, string f3d, string f3v, string f4n, string f4d, string f4v, string f5n, string f5d, string f5v, string f6n, string f6d, string f6v, string item1, string item2, string item3, string aliq1, string aliq2, string aliq3, string val1, string val2, string val3, string locr1, string locr2, string locr3, string loc, string ret, string txt, string val, string valtrib, string iss, string issret, string desci, string desco, string binss, string birrf, string bcsll, string bpis, string bcofins, string ainss, string airrf, string acsll, string apis, string acofins, string inss, string irrf, string csll, string pis, string cofins, string per, string per2, string valid, string usuario, object userState) {
            if ((this.EnvNfeOperationCompleted == null)) {
                this.EnvNfeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnvNfeOperationCompleted);
            }
            this.InvokeAsync("EnvNfe", new object[] {
                        prf,
                        usr,
                        snh,
                        ctr,
                        cnpj,
                        cnpjn,
                        ie,
                        im,
                        lgr,
                        num,
                        cpl,
                        bai,
                        cid,
                        est,
                        cep,
                        fon,
                        mail,
                        dat,
                        f1n,
                        f1d,
                        f1v,
                        f2n,
                        f2d,
                        f2v,
                        f3n,
                        f3d,
                        f3v,
                        f4n,
                        f4d,
                        f4v,
                        f5n,
                        f5d,
                        f5v,
                        f6n,
                        f6d,
                        f6v,
                        item1,
                        item2,
                        item3,
                        aliq1,
                        aliq2,
                        aliq3,
                        val1,
                        val2,
                        val3,
                        locr1,
                        locr2,
                        locr3,
                        loc,
                        ret,
                        txt,
                        val,
                        valtrib,
                        iss,
                        issret,
                        desci,
                        desco,
                        binss,
                        birrf,
                        bcsll,
                        bpis,
                        bcofins,
                        ainss,
                        airrf,
                        acsll,
                        apis,
                        acofins,
                        inss,
                        irrf,
                        csll,
                        pis,
                        cofins,
                        per,
                        per2,
                        valid,
                        usuario}, this.EnvNfeOperationCompleted, userState);
        }
        
        private void OnEnvNfeOperationCompleted(object arg) {
            if ((this.EnvNfeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnvNfeCompleted(this, new EnvNfeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
