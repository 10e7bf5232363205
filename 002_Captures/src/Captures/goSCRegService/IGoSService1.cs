namespace Captures.goSCRegService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="goSCRegService.IGoSService1")]
    public interface IGoSService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/SendRegCode", ReplyAction="http://tempuri.org/IGoSService1/SendRegCodeResponse")]
        string SendRegCode(string userID, string firstName, string email, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/SendRegCode", ReplyAction="http://tempuri.org/IGoSService1/SendRegCodeResponse")]
        System.Threading.Tasks.Task<string> SendRegCodeAsync(string userID, string firstName, string email, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/VerifyUserByUserID", ReplyAction="http://tempuri.org/IGoSService1/VerifyUserByUserIDResponse")]
        string VerifyUserByUserID(string userID, string firstname, string surname, string email, string company, string sector, string size, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/VerifyUserByUserID", ReplyAction="http://tempuri.org/IGoSService1/VerifyUserByUserIDResponse")]
        System.Threading.Tasks.Task<string> VerifyUserByUserIDAsync(string userID, string firstname, string surname, string email, string company, string sector, string size, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/UpdateRegInfo", ReplyAction="http://tempuri.org/IGoSService1/UpdateRegInfoResponse")]
        string UpdateRegInfo(string userID, string firstname, string surname, string email, string company, string sector, string size, string source, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/UpdateRegInfo", ReplyAction="http://tempuri.org/IGoSService1/UpdateRegInfoResponse")]
        System.Threading.Tasks.Task<string> UpdateRegInfoAsync(string userID, string firstname, string surname, string email, string company, string sector, string size, string source, string verifyCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/DeleteUserByEmail", ReplyAction="http://tempuri.org/IGoSService1/DeleteUserByEmailResponse")]
        string DeleteUserByEmail(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/DeleteUserByEmail", ReplyAction="http://tempuri.org/IGoSService1/DeleteUserByEmailResponse")]
        System.Threading.Tasks.Task<string> DeleteUserByEmailAsync(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/GetAdvertByUserID", ReplyAction="http://tempuri.org/IGoSService1/GetAdvertByUserIDResponse")]
        Captures.goSCRegService.GoSAdvertisement GetAdvertByUserID(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/GetAdvertByUserID", ReplyAction="http://tempuri.org/IGoSService1/GetAdvertByUserIDResponse")]
        System.Threading.Tasks.Task<Captures.goSCRegService.GoSAdvertisement> GetAdvertByUserIDAsync(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/TestService", ReplyAction="http://tempuri.org/IGoSService1/TestServiceResponse")]
        string TestService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGoSService1/TestService", ReplyAction="http://tempuri.org/IGoSService1/TestServiceResponse")]
        System.Threading.Tasks.Task<string> TestServiceAsync();
    }
}
