namespace ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseResult", Namespace="https://shop2.example/LicenseGenerator2/TOOLKIT")]
    public partial class LicenseResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string raw_licField;
        
        private System.DateTime generate_dateField;
        
        private bool generate_dateFieldSpecified;
        
        private string machine_idField;
        
        private string errmsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string raw_lic {
            get {
                return this.raw_licField;
            }
            set {
                if ((object.ReferenceEquals(this.raw_licField, value) != true)) {
                    this.raw_licField = value;
                    this.RaisePropertyChanged("raw_lic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime generate_date {
            get {
                return this.generate_dateField;
            }
            set {
                if ((this.generate_dateField.Equals(value) != true)) {
                    this.generate_dateField = value;
                    this.RaisePropertyChanged("generate_date");
                }
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool generate_dateSpecified {
            get {
                return this.generate_dateFieldSpecified;
            }
            set {
                if ((this.generate_dateFieldSpecified.Equals(value) != true)) {
                    this.generate_dateFieldSpecified = value;
                    this.RaisePropertyChanged("generate_dateSpecified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string machine_id {
            get {
                return this.machine_idField;
            }
            set {
                if ((object.ReferenceEquals(this.machine_idField, value) != true)) {
                    this.machine_idField = value;
                    this.RaisePropertyChanged("machine_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string errmsg {
            get {
                return this.errmsgField;
            }
            set {
                if ((object.ReferenceEquals(this.errmsgField, value) != true)) {
                    this.errmsgField = value;
                    this.RaisePropertyChanged("errmsg");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://shop2.example/LicenseGenerator2/TOOLKIT", ConfigurationName="ServiceReference1.LicenseGeneratorService2Soap")]
    public interface LicenseGeneratorService2Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/AddLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> AddLicenseAsync(string strLogin, string sIssuerName, string sIssuerDomain, string sIssuingDate, string sClientCompany, string sClientContact, string sProductName, string sProductVer, string sSerialNumber, string sSerialNumbers, string strLic, string strKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/CreateLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> CreateLicenseAsync(string strLogin, string strCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/UnLockLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> UnLockLicenseAsync(string sKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LockLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LockLicenseAsync(string sRawLic, string sKey, string sMachineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/ReLockLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> ReLockLicenseAsync(string sRawLic, string sKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LockOrReLockLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicenseAsync(string sRawLic, string sKey, string sMachineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LockOrReLockLicense2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicense2Async(string sRawLic, string sKey, string sMachineId, string sType);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/RegisterActivation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> RegisterActivationAsync(string sKey, string sMachineId, string sType);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LockOrReLockLicenseRawMachineId" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LockOrReLockLicenseRawMachineIdAsync(string sRawLic, string sKey, string sMachineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LicenseAlreadyActivated", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<bool> LicenseAlreadyActivatedAsync(string sKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/GenerateEvalLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> GenerateEvalLicenseAsync(string strCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/GenerateEvalLicenseForVersion" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> GenerateEvalLicenseForVersionAsync(string strCode, string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/GenerateNuGetLicenseForVersion" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> GenerateNuGetLicenseForVersionAsync(string strCode, string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/GenerateLimitedAndSetupLicense" +
            "ForVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> GenerateLimitedAndSetupLicenseForVersionAsync(string strCode, string ver);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/OpenLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> OpenLicenseAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/CloseLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> CloseLicenseAsync(string strLogin, string sLicId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/DiscardLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> DiscardLicenseAsync(string sLicId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LicenseSetValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LicenseSetValuesAsync(string sLicId, string feature, string[] values);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LicenseSetValue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LicenseSetValueAsync(string sLicId, string feature, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/LicenseClear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> LicenseClearAsync(string sLicId, string feature);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://shop2.example/LicenseGenerator2/TOOLKIT/RegisterEvaluationLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<LicenseResult> RegisterEvaluationLicenseAsync(string lic, string key);
    }
}
