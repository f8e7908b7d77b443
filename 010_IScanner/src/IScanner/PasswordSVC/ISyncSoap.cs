namespace IScanner.PasswordSVC {
    using System.Data;
    using System.ServiceModel;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PasswordSVC.ISyncSoap")]
    public interface ISyncSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LoadGroupsUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LoadGroupsUsers(System.Data.DataSet ds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSys2kNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CheckSys2kNumber(string Number, string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSys2kNumberExists", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CheckSys2kNumberExists(string Number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPassword(string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LoadNewDealer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LoadNewDealer(string Sys2kNum, string Password, int SizeInMBs, string DealerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangeDataAmount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ChangeDataAmount(string Sys2kNum, int SizeInMBs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddUserInformation(
                    string Sys2kNum, 
                    string UserName, 
                    string Password, 
                    int SizeInMBs, 
                    string DealerName, 
                    string EmailAddress, 
                    string Street, 
                    string City, 
                    string State, 
                    string Zip, 
                    string Phone, 
                    string ContactPerson, 
                    string MainEmail, 
                    string LicVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserToExistingDealer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddUserToExistingDealer(string Sys2kNum, string UserName, string Password, string EmailAddress, string LicVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RetrievePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string RetrievePassword(string Sys2kNum, string UserName);
    }
}
