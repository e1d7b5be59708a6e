using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using Fennerel.Data;

namespace Fennerel.Tests
{
    /// <summary>
    /// A SQLite table Goods (Name, Price) in a file of its own, the n-th name priced n + 0.5, reached
    /// through unixODBC and the SQLite3 ODBC driver (Debian: unixodbc, libsqliteodbc). Disposing it
    /// unlinks every data source of the main container and deletes the file.
    /// </summary>
    public sealed class GoodsDatabase : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "fennerel-goods-" + Guid.NewGuid().ToString("N") + ".db");
        public readonly string Connection;

        public GoodsDatabase(params string[] names)
        {
            Connection = "Driver=SQLite3;Database=" + file;
            using (OdbcConnection c = new OdbcConnection(Connection))
            {
                c.Open();
                new OdbcCommand("create table Goods (Name text, Price real)", c).ExecuteNonQuery();
                OdbcCommand insert = new OdbcCommand("insert into Goods (Name, Price) values (?, ?)", c);
                insert.Parameters.Add("name", OdbcType.Text);
                insert.Parameters.Add("price", OdbcType.Double);
                for (int i = 0; i < names.Length; i++)
                {
                    insert.Parameters[0].Value = names[i];
                    insert.Parameters[1].Value = i + 0.5;
                    insert.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Links the table as the data source "Goods" through the ODBC link form.</summary>
        public DataSource Link()
        {
            ODBCDataSourceForm form = new ODBCDataSourceForm();
            form.Dsn = Connection;
            form.TableName = "Goods";
            return form.LinkDataSource();
        }

        public void Dispose()
        {
            foreach (DataSource ds in new List<DataSource>(DataSourceContainer.MainContainer.DataSources))
                DataSourceContainer.MainContainer.RemoveDataSource(ds);
            File.Delete(file);
        }
    }
}
