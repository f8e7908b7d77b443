// Stand-in for CSLA .NET 1.x's SafeDataReader (outside code that NuGet does not serve):
// reads columns by name and turns database nulls into empty values.
using System;
using System.Data;

namespace CSLA15.Data
{
    public class SafeDataReader : IDisposable
    {
        private readonly IDataReader mDataReader;

        public SafeDataReader(IDataReader dataReader)
        {
            mDataReader = dataReader;
        }

        public bool Read()
        {
            return mDataReader.Read();
        }

        public void Dispose()
        {
            mDataReader.Dispose();
        }

        public string GetString(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? string.Empty : mDataReader.GetString(i);
        }

        public int GetInt32(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? 0 : Convert.ToInt32(mDataReader.GetValue(i));
        }
    }
}
