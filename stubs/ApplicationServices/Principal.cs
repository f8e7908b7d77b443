// Stand-in for ApplicationServices.Principal (outside code, not on NuGet), the sign-in of the program's user:
// a plain stand-in that takes the user name it is given, else the operating system's user (Windows sign-in),
// and the dealer account of the setting DealerNumber where one is set. Only the members IScanner calls.
using System;
using System.Configuration;

namespace ApplicationServices
{
    public static class Principal
    {
        /// <summary>The dealer account (Cloud ID) the program works for.</summary>
        public static string Sys2kNumber = "";

        /// <summary>The signed-in user's name (without the account prefix).</summary>
        public static string mUsername = "";

        /// <summary>
        /// Signs the user in: UserName when given, else the operating system's user; the account is the
        /// setting DealerNumber where one is set (the program then skips its own Sys2kNumber.txt). ShowLogin asks
        /// for the sign-in service's own login window, which this stand-in does not have; Password is not checked.
        /// </summary>
        public static void Security_Access(bool ShowLogin, string UserName, string Password)
        {
            mUsername = UserName.Length > 0 ? UserName : Environment.UserName;
            string dealerNumber = ConfigurationManager.AppSettings["DealerNumber"];
            if (!string.IsNullOrEmpty(dealerNumber))
                Sys2kNumber = dealerNumber;
        }
    }
}
