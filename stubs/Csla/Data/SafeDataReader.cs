// Stand-in for CSLA .NET's SafeDataReader (outside code that NuGet does not serve):
// reads columns by name and turns database nulls into empty values.
using System;
using System.Data;

namespace Csla.Data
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

        public void Close()
        {
            mDataReader.Close();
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
            // Converts whatever the column holds with Convert.ToInt32, whereas CSLA's
            // SafeDataReader calls the reader's typed GetInt32, which throws for a column of
            // another type; GetInt64 and GetInt16 differ in the same way.
            return mDataReader.IsDBNull(i) ? 0 : Convert.ToInt32(mDataReader.GetValue(i));
        }

        public long GetInt64(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? 0 : Convert.ToInt64(mDataReader.GetValue(i));
        }

        public short GetInt16(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? (short)0 : Convert.ToInt16(mDataReader.GetValue(i));
        }

        public DateTime GetDateTime(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? DateTime.MinValue : mDataReader.GetDateTime(i);
        }

        public Guid GetGuid(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? Guid.Empty : mDataReader.GetGuid(i);
        }

        /// <summary>The column's value; null for a database null.</summary>
        public object GetValue(string name)
        {
            int i = mDataReader.GetOrdinal(name);
            return mDataReader.IsDBNull(i) ? null : mDataReader.GetValue(i);
        }
    }
}
