namespace LorlaLia.VersionInfo {
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="VersionInfo.VersionInfo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface VersionInfo {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VersionInfo/GetVersionNumber", ReplyAction="urn:VersionInfo/GetVersionNumberResponse")]
        string GetVersionNumber();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:VersionInfo/GetVersionNumber", ReplyAction="urn:VersionInfo/GetVersionNumberResponse")]
        System.IAsyncResult BeginGetVersionNumber(System.AsyncCallback callback, object asyncState);
        
        string EndGetVersionNumber(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VersionInfo/GetUpdateURL", ReplyAction="urn:VersionInfo/GetUpdateURLResponse")]
        string GetUpdateURL();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:VersionInfo/GetUpdateURL", ReplyAction="urn:VersionInfo/GetUpdateURLResponse")]
        System.IAsyncResult BeginGetUpdateURL(System.AsyncCallback callback, object asyncState);
        
        string EndGetUpdateURL(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VersionInfo/GetVersionNumberAndUpdateURL", ReplyAction="urn:VersionInfo/GetVersionNumberAndUpdateURLResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VersionNumber")]
        string GetVersionNumberAndUpdateURL(out string UpdateURL);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:VersionInfo/GetVersionNumberAndUpdateURL", ReplyAction="urn:VersionInfo/GetVersionNumberAndUpdateURLResponse")]
        System.IAsyncResult BeginGetVersionNumberAndUpdateURL(System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="VersionNumber")]
        string EndGetVersionNumberAndUpdateURL(out string UpdateURL, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VersionInfo/GetVersionNumberAndUpdateURLAndMachineInfo", ReplyAction="urn:VersionInfo/GetVersionNumberAndUpdateURLAndMachineInfoResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VersionNumber")]
        string GetVersionNumberAndUpdateURLAndMachineInfo(out string UpdateURL, out bool NotifyUpgradeAvailable, out bool MustBeUpgraded, out bool ShouldBeUpgraded, out string ShouldBeUpgradedMessage, out string MustBeUpgradedMessage, string MachineInfo, string ClientVersion);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:VersionInfo/GetVersionNumberAndUpdateURLAndMachineInfo", ReplyAction="urn:VersionInfo/GetVersionNumberAndUpdateURLAndMachineInfoResponse")]
        System.IAsyncResult BeginGetVersionNumberAndUpdateURLAndMachineInfo(string MachineInfo, string ClientVersion, System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="VersionNumber")]
        string EndGetVersionNumberAndUpdateURLAndMachineInfo(out string UpdateURL, out bool NotifyUpgradeAvailable, out bool MustBeUpgraded, out bool ShouldBeUpgraded, out string ShouldBeUpgradedMessage, out string MustBeUpgradedMessage, System.IAsyncResult result);
    }
}
