// Stand-in for Dameng's ADO.NET provider (namespace Dm), which no registry here serves. Every call
// is handed on to Npgsql, so a PostgreSQL database plays the Dameng server and the connection
// string is a PostgreSQL one. It holds only the members that the project calls.
using System.Data.Common;
using Npgsql;

namespace Dm
{
    public class DmConnection
    {
        internal readonly NpgsqlConnection Inner;

        public DmConnection(string connectionString) { Inner = new NpgsqlConnection(connectionString); }

        public string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }

    public class DmCommand : NpgsqlCommand
    {
        public new DmConnection Connection { set { base.Connection = value.Inner; } }
    }

    public class DmParameter : NpgsqlParameter
    {
        public DmParameter(string name, object value) : base(name, value) { }
    }

    public class DmDataAdapter : DbDataAdapter
    {
        public DmDataAdapter(DmCommand command) { SelectCommand = command; }
    }
}
