// Stand-in for Cassia (outside code, not on NuGet), the terminal services library: the session this program
// runs in and the client it is shown on. A remote session is known by the variables its server sets:
// CLIENTNAME (remote desktop) or SSH_CLIENT / SSH_CONNECTION (the client's address first). Only the members
// IScanner calls.
using System;
using System.Net;

namespace Cassia
{
    public interface ITerminalServicesManager
    {
        ITerminalServicesSession CurrentSession { get; }
    }

    public interface ITerminalServicesSession
    {
        /// <summary>The client's address; null for a session on this machine's own screen.</summary>
        IPAddress ClientIPAddress { get; }

        /// <summary>The client's name; empty for a session on this machine's own screen.</summary>
        string ClientName { get; }
    }

    public class TerminalServicesManager : ITerminalServicesManager
    {
        public ITerminalServicesSession CurrentSession
        {
            get { return new TerminalServicesSession(); }
        }
    }

    internal class TerminalServicesSession : ITerminalServicesSession
    {
        private readonly IPAddress mClientIPAddress;
        private readonly string mClientName;

        internal TerminalServicesSession()
        {
            string ssh = Environment.GetEnvironmentVariable("SSH_CLIENT") ?? Environment.GetEnvironmentVariable("SSH_CONNECTION");
            IPAddress address;
            if (ssh != null && IPAddress.TryParse(ssh.Split(' ')[0], out address))
                mClientIPAddress = address;
            mClientName = Environment.GetEnvironmentVariable("CLIENTNAME")
                ?? (mClientIPAddress != null ? mClientIPAddress.ToString() : string.Empty);
        }

        public IPAddress ClientIPAddress
        {
            get { return mClientIPAddress; }
        }

        public string ClientName
        {
            get { return mClientName; }
        }
    }
}
