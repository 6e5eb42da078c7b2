// Stand-in for Kingbase's ADO.NET provider (namespace Kdbndp), which no registry here serves. Every call
// is handed on to Npgsql, so a PostgreSQL database plays the Kingbase server and the connection
// string is a PostgreSQL one. It holds only the members that the project calls.
using System.Data.Common;
using Npgsql;

namespace Kdbndp
{
    public class KdbndpConnection
    {
        internal readonly NpgsqlConnection Inner;

        public KdbndpConnection(string connectionString) { Inner = new NpgsqlConnection(connectionString); }

        public string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }

    public class KdbndpCommand : NpgsqlCommand
    {
        public new KdbndpConnection Connection { set { base.Connection = value.Inner; } }
    }

    public class KdbndpParameter : NpgsqlParameter
    {
        public KdbndpParameter(string name, object value) : base(name, value) { }
    }

    public class KdbndpDataAdapter : DbDataAdapter
    {
        public KdbndpDataAdapter(KdbndpCommand command) { SelectCommand = command; }
    }
}
