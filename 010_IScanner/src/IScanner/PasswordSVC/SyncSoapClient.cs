namespace IScanner.PasswordSVC {
    using System.ServiceModel;
    
    // Client of the Cloud Scan web service (contract ISyncSoap), as svcutil makes it; the endpoint
    // (address and binding) comes from the application's configuration, client endpoint for "PasswordSVC.ISyncSoap".
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SyncSoapClient : System.ServiceModel.ClientBase<IScanner.PasswordSVC.ISyncSoap> {
        
        public SyncSoapClient() {
        }
        
        public bool CheckSys2kNumberExists(string Number) {
            return OffUIContext(() => base.Channel.CheckSys2kNumberExists(Number));
        }
        
        public string AddUserInformation(string Sys2kNum, string UserName, string Password, int SizeInMBs, string DealerName, string EmailAddress, string Street, string City, string State, string Zip, string Phone, string ContactPerson, string MainEmail, string LicVersion) {
            return OffUIContext(() => base.Channel.AddUserInformation(Sys2kNum, UserName, Password, SizeInMBs, DealerName, EmailAddress, Street, City, State, Zip, Phone, ContactPerson, MainEmail, LicVersion));
        }
        
        public string AddUserToExistingDealer(string Sys2kNum, string UserName, string Password, string EmailAddress, string LicVersion) {
            return OffUIContext(() => base.Channel.AddUserToExistingDealer(Sys2kNum, UserName, Password, EmailAddress, LicVersion));
        }
        
        // Mono's web request posts its continuations to the caller's SynchronizationContext; called on the UI thread,
        // whose context then waits for the reply, the call would never end. Make the call with no context.
        private static T OffUIContext<T>(System.Func<T> call) {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return call();
            }
            finally {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
