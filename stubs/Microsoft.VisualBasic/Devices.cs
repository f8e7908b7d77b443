// Part of the stand-in for Microsoft.VisualBasic.dll (Debian's Mono has none): VB's My.Computer (file system, network,
// machine name), as the program's generated MyComputer uses it, on top of System.IO and System.Net.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.FileIO
{
    public enum SearchOption
    {
        SearchTopLevelOnly = 2,
        SearchAllSubDirectories = 3
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class ServerComputer
    {
        private MyServices.FileSystemProxy mFileSystem;
        private Network mNetwork;

        public string Name
        {
            get { return Environment.MachineName; }
        }

        public MyServices.FileSystemProxy FileSystem
        {
            get
            {
                if (mFileSystem == null)
                {
                    mFileSystem = new MyServices.FileSystemProxy();
                }
                return mFileSystem;
            }
        }

        public Network Network
        {
            get
            {
                if (mNetwork == null)
                {
                    mNetwork = new Network();
                }
                return mNetwork;
            }
        }
    }

    /// <summary>
    /// This Computer adds nothing to ServerComputer, and ServerComputer here has only Name,
    /// FileSystem and Network. VB's Computer also offers members such as Clipboard, Keyboard, Mouse
    /// and Screen, and its ServerComputer offers Clock, Info and Registry.
    /// </summary>
    public class Computer : ServerComputer
    {
    }

    public class Network
    {
        public void DownloadFile(string address, string destinationFileName)
        {
            DownloadFile(address, destinationFileName, string.Empty, string.Empty, false, 100000, false);
        }

        /// <summary>Saves what address serves to destinationFileName. This stand-in shows no progress window (showUI).</summary>
        public void DownloadFile(string address, string destinationFileName, string userName, string password, bool showUI, int connectionTimeout, bool overwrite)
        {
            if (!overwrite && File.Exists(destinationFileName))
            {
                throw new IOException("The file " + destinationFileName + " already exists.");
            }
            WebRequest request = WebRequest.Create(address);
            request.Timeout = connectionTimeout;
            if (!string.IsNullOrEmpty(userName))
            {
                request.Credentials = new NetworkCredential(userName, password);
            }
            using (WebResponse response = request.GetResponse())
            using (Stream body = response.GetResponseStream())
            using (FileStream file = new FileStream(destinationFileName, FileMode.Create, FileAccess.Write))
            {
                body.CopyTo(file);
            }
        }
    }
}

namespace Microsoft.VisualBasic.MyServices
{
    public class FileSystemProxy
    {
        private SpecialDirectoriesProxy mSpecialDirectories;

        public SpecialDirectoriesProxy SpecialDirectories
        {
            get
            {
                if (mSpecialDirectories == null)
                {
                    mSpecialDirectories = new SpecialDirectoriesProxy();
                }
                return mSpecialDirectories;
            }
        }

        public ReadOnlyCollection<DriveInfo> Drives
        {
            get { return new ReadOnlyCollection<DriveInfo>(DriveInfo.GetDrives()); }
        }

        /// <summary>The files in directory (and, with SearchAllSubDirectories, below it) matching any of wildcards.</summary>
        public ReadOnlyCollection<string> GetFiles(string directory, FileIO.SearchOption searchType, params string[] wildcards)
        {
            System.IO.SearchOption option = searchType == FileIO.SearchOption.SearchAllSubDirectories
                ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
            List<string> files = new List<string>();
            foreach (string wildcard in wildcards == null || wildcards.Length == 0 ? new[] { "*" } : wildcards)
            {
                foreach (string file in Directory.GetFiles(directory, wildcard, option))
                {
                    if (!files.Contains(file))
                    {
                        files.Add(file);
                    }
                }
            }
            return new ReadOnlyCollection<string>(files);
        }

        public string ReadAllText(string file)
        {
            return File.ReadAllText(file);
        }

        public void WriteAllText(string file, string text, bool append)
        {
            if (append)
            {
                File.AppendAllText(file, text);
            }
            else
            {
                File.WriteAllText(file, text);
            }
        }

        public void WriteAllBytes(string file, byte[] data, bool append)
        {
            using (FileStream stream = new FileStream(file, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public string GetTempFileName()
        {
            return Path.GetTempFileName();
        }

        public void CreateDirectory(string directory)
        {
            Directory.CreateDirectory(directory);
        }

        public void CopyFile(string sourceFileName, string destinationFileName)
        {
            File.Copy(sourceFileName, destinationFileName, false);
        }
    }

    public class SpecialDirectoriesProxy
    {
        public string Temp
        {
            get { return Trim(Path.GetTempPath()); }
        }

        /// <summary>The program's folder for this user's data (company\product\version under the user's application data).</summary>
        public string CurrentUserApplicationData
        {
            get { return Trim(Application.UserAppDataPath); }
        }

        private static string Trim(string directory)
        {
            return directory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
    }
}
