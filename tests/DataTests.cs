/*
 * Drives data sources end to end over ODBC: linking the goods table into the main container,
 * moving through and filtering its records, storing and reloading the container's list, and the
 * check a link form makes. The remaining tests check the select and where text that
 * SqlExecuteAdapter generates, an insert through the adapter, and how DomainAnalysis expands the
 * fields in label text.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.Math;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// Data sources through unixODBC and the SQLite3 ODBC driver (GoodsDatabase).
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own three-row
        /// goods table, which Dispose releases.
        /// </summary>
        private readonly GoodsDatabase goods = new GoodsDatabase("apple", "pear", "plum");

        public void Dispose()
        {
            goods.Dispose();
        }

        [Fact]
        public void LinkedOdbcSourceMovesThroughItsRecords()
        {
            DataSource ds = goods.Link();
            int moved = 0;
            ds.PositionChanged += (s, e) => moved++;

            // Link registers the source in the main container under its table name.
            Assert.Same(ds, DataSourceContainer.MainContainer.DataSources["Goods"]);
            Assert.Equal(3, ds.Count);
            Assert.Equal("apple", ds["Name"]);
            ds.Position = 2;
            Assert.Equal("plum", ds["Name"]);
            Assert.Equal(2.5, Convert.ToDouble(ds["Price"]));
            // Setting Position raised exactly one PositionChanged.
            Assert.Equal(1, moved);
            // InnerPosition moves the record that field expansion reads, here pear at index 1,
            // without moving Position. PositionSync then returns to Position (plum) and raises no
            // further PositionChanged, since moved stays 1.
            ds.InnerPosition = 1;
            Assert.Equal("pear", DomainAnalysis.ContentAnalysis("<@Goods.Name@>", 1, 1));
            ds.PositionSync();
            Assert.Equal("plum", ds["Name"]);
            Assert.Equal(1, moved);
        }

        [Fact]
        public void OptionFormFiltersTheSource()
        {
            DataSource ds = goods.Link();
            DataSourceItemInfo price = ds.ItemsInfo["Price"];
            price.FilterSign = DataCompareSign.GreaterThan;
            price.FilterValue = "1";
            DataSourceOptionForm form = new DataSourceOptionForm();
            form.DataSource = ds;

            // The OK handler is private, so the test calls it by reflection to apply the Price > 1
            // filter without showing the form. Apple is the row it drops, which leaves pear first.
            typeof(DataSourceOptionForm).GetMethod("buttonOK_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });

            Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            Assert.Equal(2, ds.Count);
            Assert.Equal("pear", ds[0, "Name"]);
        }

        [Fact]
        public void StoredListReloadsAndRefillsItsSources()
        {
            goods.Link().ItemsInfo["Name"].DisplayName = "Product";
            string file = Path.GetTempFileName();
            DataSourceContainer.MainContainer.StoreDataSources(file);

            DataSourceContainer container = new DataSourceContainer();
            // The new container rebuilds the source from the file as an ODBC source, keeping the
            // renamed display name and fetching the three rows again.
            container.LoadDataSources(file);

            DataSource ds = container.DataSources["Goods"];
            Assert.IsType<ODBCDataSource>(ds);
            Assert.Equal("Product", ds.ItemsInfo["Name"].DisplayName);
            Assert.Equal(3, ds.Count);
            Assert.Equal("apple", ds["Name"]);
            File.Delete(file);
        }

        [Fact]
        public void LinkWithoutTableIsRefusedWithItsMessage()
        {
            ODBCDataSourceForm form = new ODBCDataSourceForm();
            form.Dsn = goods.Connection;

            // With a DSN but no table, the form refuses to link and registers nothing.
            ArgumentException e = Assert.Throws<ArgumentException>(() => form.LinkDataSource());

            Assert.Equal("The data source and table cannot be empty.", e.Message);
            Assert.Empty(DataSourceContainer.MainContainer.DataSources);
        }

        [Fact]
        public void StatisticsSqlOfASchemeWithAJoin()
        {
            DataLayerCollection<DataSourceScheme> items = new DataLayerCollection<DataSourceScheme>();
            items.Add(new DataSourceScheme { TableName = "Orders", Name = "Customer", AggregateType = AggregateType.GroupBy });
            items.Add(new DataSourceScheme { TableName = "Orders", Name = "Amount", AggregateType = AggregateType.Sum, DataType = typeof(double), FilterSign = DataCompareSign.GreaterThan, FilterValue = "10" });
            items.Add(new DataSourceScheme { TableName = "Customers", Name = "City", AggregateType = AggregateType.GroupBy, FilterSign = DataCompareSign.Equal, FilterValue = "Paris", JionSign = DataJionSign.Or });
            DataLayerCollection<DataSourceJoinInfo> joins = new DataLayerCollection<DataSourceJoinInfo>();
            joins.Add(new DataSourceJoinInfo { TableName = "Customers", OuterJoinCondition = "[Orders].[Customer]=[Customers].[ID]" });
            joins.Add(new DataSourceJoinInfo { TableName = "Orders", IsPrimaryTable = true });

            // Traced: the GroupBy columns are selected bare and listed in the group by, and Sum
            // wraps Amount; each alias is Table_Name. The primary join entry goes in the from
            // clause even though it is listed second, and the other entry becomes a left join on
            // its condition. The filters are joined by the later item's JionSign; the double stays
            // unquoted and the string is quoted.
            string sql = SqlExecuteAdapter.GenerateStatisticsSelectSQL(items, joins, null, null);

            Assert.Equal("select [Orders].[Customer] as [Orders_Customer],sum([Orders].[Amount]) as [Orders_Amount],[Customers].[City] as [Customers_City]"
                + " from [Orders]  left join [Customers] on [Orders].[Customer]=[Customers].[ID]"
                + " where  [Orders].[Amount] > 10 or  [Customers].[City] = 'Paris'"
                + " group by [Orders].[Customer],[Customers].[City]", sql);
            // GenerateWhereSQL on its own yields the same clause, leading space included.
            Assert.Equal(" [Orders].[Amount] > 10 or  [Customers].[City] = 'Paris'", SqlExecuteAdapter.GenerateWhereSQL(items));
        }

        [Fact]
        public void ARowWithADateIsInsertedWithTheDateQuoted()
        {
            DataLayerCollection<DataSourceScheme> schemes = new DataLayerCollection<DataSourceScheme>();
            schemes.Add(new DataSourceScheme { TableName = "Sold", Name = "Day", DataType = typeof(DateTime) });
            DataTable table = new DataTable();
            table.Columns.Add("Sold_Day", typeof(DateTime));
            table.Rows.Add(new DateTime(2026, 12, 17, 10, 30, 0));
            using (OdbcConnection c = new OdbcConnection(goods.Connection))
            {
                c.Open();
                new OdbcCommand("create table Sold (Day text)", c).ExecuteNonQuery();
                OdbcCommand command = c.CreateCommand();
                // The scheme maps column Sold_Day, named Table_Name, to Sold.Day. Begin, one
                // BatchGenerationUpdateChildSQL call per row, then End with the table name run in
                // this order before ExecuteInsert, which reports one row.
                SqlExecuteAdapter adapter = new SqlExecuteAdapter(c, command, null, schemes, "Sqlite");
                adapter.BeginGenerateUpdateSQL();
                adapter.BatchGenerationUpdateChildSQL(table.Rows[0]);
                adapter.EndGenerateUpdateSQL(null, "Sold");

                Assert.Equal(1, adapter.ExecuteInsert(false, null));
                command.CommandText = "select Day from Sold";
                // The DateTime is written as quoted ISO text, so the text column reads it back
                // exactly.
                Assert.Equal("2026-12-17T10:30:00", command.ExecuteScalar());
            }
        }

        [Fact]
        public void LabelTextExpandsDateAndArithmeticFields()
        {
            // Traced with page 2 of 5: <yyyy>-<MM> becomes today's year and month, the backslashes
            // keep <x> literal, and <2*(3+4)> evaluates to 14. <page>/<totalpage> take the two
            // arguments.
            string text = DomainAnalysis.ContentAnalysis("<yyyy>-<MM> \\<x\\> <2*(3+4)> p<page>/<totalpage>", 2, 5);

            Assert.Equal(DateTime.Today.ToString("yyyy-MM") + " <x> 14 p2/5", text);
        }
    }
}
