namespace ServiceReference1 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://shop2.LEADTOOLS.com/LicenseGenerator2/TOOLKIT")]
    public partial class LicenseResult {
        
        private bool successField;
        
        private string errorField;
        
        private string licField;
        
        private string licSetupField;
        
        private string licSetupEncodedField;
        
        private string keyField;
        
        private string idField;
        
        private string licJSField;
        
        private string keyJSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string lic {
            get {
                return this.licField;
            }
            set {
                this.licField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string licSetup {
            get {
                return this.licSetupField;
            }
            set {
                this.licSetupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string licSetupEncoded {
            get {
                return this.licSetupEncodedField;
            }
            set {
                this.licSetupEncodedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string licJS {
            get {
                return this.licJSField;
            }
            set {
                this.licJSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string keyJS {
            get {
                return this.keyJSField;
            }
            set {
                this.keyJSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public interface LicenseGeneratorService2SoapChannel : LicenseGeneratorService2Soap, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LicenseGeneratorService2SoapClient : System.ServiceModel.ClientBase<LicenseGeneratorService2Soap>, LicenseGeneratorService2Soap {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseGeneratorService2SoapClient"/> class.
        /// </summary>
        public LicenseGeneratorService2SoapClient(EndpointConfiguration endpointConfiguration) : 
                base(LicenseGeneratorService2SoapClient.GetBindingForEndpoint(endpointConfiguration), LicenseGeneratorService2SoapClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseGeneratorService2SoapClient"/> class.
        /// </summary>
        public LicenseGeneratorService2SoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(LicenseGeneratorService2SoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseGeneratorService2SoapClient"/> class.
        /// </summary>
        public LicenseGeneratorService2SoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(LicenseGeneratorService2SoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseGeneratorService2SoapClient"/> class.
        /// </summary>
        public LicenseGeneratorService2SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<LicenseResult> AddLicenseAsync(string strLogin, string sIssuerName, string sIssuerDomain, string sIssuingDate, string sClientCompany, string sClientContact, string sProductName, string sProductVer, string sSerialNumber, string sSerialNumbers, string strLic, string strKey) {
            return base.Channel.AddLicenseAsync(strLogin, sIssuerName, sIssuerDomain, sIssuingDate, sClientCompany, sClientContact, sProductName, sProductVer, sSerialNumber, sSerialNumbers, strLic, strKey);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> CreateLicenseAsync(string strLogin, string strCode) {
            return base.Channel.CreateLicenseAsync(strLogin, strCode);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> UnLockLicenseAsync(string sKey) {
            return base.Channel.UnLockLicenseAsync(sKey);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LockLicenseAsync(string sRawLic, string sKey, string sMachineId) {
            return base.Channel.LockLicenseAsync(sRawLic, sKey, sMachineId);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> ReLockLicenseAsync(string sRawLic, string sKey) {
            return base.Channel.ReLockLicenseAsync(sRawLic, sKey);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicenseAsync(string sRawLic, string sKey, string sMachineId) {
            return base.Channel.LockOrReLockLicenseAsync(sRawLic, sKey, sMachineId);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicense2Async(string sRawLic, string sKey, string sMachineId, string sType) {
            return base.Channel.LockOrReLockLicense2Async(sRawLic, sKey, sMachineId, sType);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> RegisterActivationAsync(string sKey, string sMachineId, string sType) {
            return base.Channel.RegisterActivationAsync(sKey, sMachineId, sType);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicenseRawMachineIdAsync(string sRawLic, string sKey, string sMachineId) {
            return base.Channel.LockOrReLockLicenseRawMachineIdAsync(sRawLic, sKey, sMachineId);
        }
        
        public System.Threading.Tasks.Task<bool> LicenseAlreadyActivatedAsync(string sKey) {
            return base.Channel.LicenseAlreadyActivatedAsync(sKey);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> GenerateEvalLicenseAsync(string strCode) {
            return base.Channel.GenerateEvalLicenseAsync(strCode);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> GenerateEvalLicenseForVersionAsync(string strCode, string ver) {
            return base.Channel.GenerateEvalLicenseForVersionAsync(strCode, ver);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> GenerateNuGetLicenseForVersionAsync(string strCode, string ver) {
            return base.Channel.GenerateNuGetLicenseForVersionAsync(strCode, ver);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> GenerateLimitedAndSetupLicenseForVersionAsync(string strCode, string ver) {
            return base.Channel.GenerateLimitedAndSetupLicenseForVersionAsync(strCode, ver);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> OpenLicenseAsync() {
            return base.Channel.OpenLicenseAsync();
        }
        
        public System.Threading.Tasks.Task<LicenseResult> CloseLicenseAsync(string strLogin, string sLicId) {
            return base.Channel.CloseLicenseAsync(strLogin, sLicId);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> DiscardLicenseAsync(string sLicId) {
            return base.Channel.DiscardLicenseAsync(sLicId);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LicenseSetValuesAsync(string sLicId, string feature, string[] values) {
            return base.Channel.LicenseSetValuesAsync(sLicId, feature, values);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LicenseSetValueAsync(string sLicId, string feature, string value) {
            return base.Channel.LicenseSetValueAsync(sLicId, feature, value);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> LicenseClearAsync(string sLicId, string feature) {
            return base.Channel.LicenseClearAsync(sLicId, feature);
        }
        
        public System.Threading.Tasks.Task<LicenseResult> RegisterEvaluationLicenseAsync(string lic, string key) {
            return base.Channel.RegisterEvaluationLicenseAsync(lic, key);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LicenseGeneratorService2Soap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.LicenseGeneratorService2Soap12)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.AllowCookies = true;
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = int.MaxValue;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LicenseGeneratorService2Soap)) {
                return new System.ServiceModel.EndpointAddress("https://licensing.example/toolkitlicensing/v180/generatelicense2.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.LicenseGeneratorService2Soap12)) {
                return new System.ServiceModel.EndpointAddress("https://licensing.example/toolkitlicensing/v180/generatelicense2.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        /// <summary>
        /// The endpoint configuration.
        /// </summary>
        public enum EndpointConfiguration {
            
            /// <remarks/>
            LicenseGeneratorService2Soap,
            
            /// <remarks/>
            LicenseGeneratorService2Soap12,
        }
    }
}
