/*
 * Checks four data-access helpers on small in-memory or temporary inputs. XmlPropertyReader reads,
 * updates and saves an XML config. The CadFile DataProvider turns filter groups into SQL text.
 * MapperHelper fills objects from an IDataReader through a property map. LoggerManager writes
 * start and stop traces to a daily XML file. Place supplies DBField-tagged properties, with column
 * names and types, for the filter and mapper tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;
using Xunit;

namespace Nettuno2K.Tests.DAL
{
    public class DalTests
    {
        public class Place
        {
            [DBField("NAME", "String")]
            public string Name { get; set; }
            [DBField("CODE", "Int")]
            public int Code { get; set; }
            [DBField("DEPTH", "Single")]
            public float Depth { get; set; }
        }

        [Fact]
        public void ConfigIsReadSetAndSavedBack()
        {
            string file = Path.GetTempFileName();
            // One entry is identified by a name attribute and the other by a key attribute, and
            // both are read.
            File.WriteAllText(file, "<configs><config name=\"Language\">it-IT</config><config key=\"StartupMap\">Mappa</config></configs>");
            XmlPropertyReader config = new XmlPropertyReader(file);
            // Lookups ignore case, so LANGUAGE finds Language, and a missing key gives null.
            Assert.Equal("it-IT", config.Read("LANGUAGE"));
            Assert.Equal("Mappa", config.Read("StartupMap"));
            Assert.Null(config.Read("DALAssembly"));

            // SetValue with a different case updates the existing entry, and a new key is added.
            // SaveXML writes both to the same file, as the reread shows.
            config.SetValue("language", "en-US");
            config.SetValue("DALAssembly", "it.Soldevia.FX.DAL.CadFile");
            config.SaveXML();

            XmlPropertyReader reread = new XmlPropertyReader(file);
            Assert.Equal("en-US", reread.Read("Language"));
            Assert.Equal("Mappa", reread.Read("StartupMap"));
            Assert.Equal("it.Soldevia.FX.DAL.CadFile", reread.Read("DALAssembly"));
            File.Delete(file);
        }

        [Fact]
        public void FilterGroupsBecomeSqlWithTheirJoins()
        {
            FilterGroup first = new FilterGroup();
            first.AddAND(new FilterElement(typeof(Place).GetProperty("Name"), FilterOperator.Equal, "A"));
            first.AddOR(new FilterElement(typeof(Place).GetProperty("Code"), FilterOperator.Equal, 2));
            // An element without a property leaves no trace in the SQL, as the first assertion
            // shows.
            first.AddAND(new FilterElement(null, FilterOperator.Equal, null));
            FilterGroup second = new FilterGroup();
            second.AddAND(new FilterElement(typeof(Place).GetProperty("Name"), FilterOperator.Contains, "x"));
            FilterGroups groups = new FilterGroups();
            groups.AddAND(first);
            // The empty group is dropped from the combined SQL and produces no empty parentheses.
            groups.AddAND(new FilterGroup());
            groups.AddAND(second);

            IDataProvider provider = new it.Soldevia.FX.DAL.CadFile.DataProvider();
            // Strings are quoted and ints are not. Each element's join word comes before it, so
            // the first element's join does not appear.
            Assert.Equal("NAME='A' OR CODE=2", provider.FilterGroupToSQL(first));
            // Each non-empty group is wrapped in parentheses and the groups are joined by AND.
            // Contains becomes like '%x%'.
            Assert.Equal("(NAME='A' OR CODE=2) AND (NAME like '%x%')", provider.FilterGroupsToSQL(groups));
        }

        [Fact]
        public void MapperReadsRowsIntoItems()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("USER_NAME", typeof(string));
            table.Columns.Add("OPERATION_TYPE", typeof(int));
            table.Rows.Add("A", "mario", 10);
            // DBNull must map to a null UserName.
            table.Rows.Add("B", DBNull.Value, 11);

            // The map is built from the reader's columns, and then the rows are read into the list
            // in order.
            MapperHelper mapper = new MapperHelper(new DBConversionAccess());
            List<LogItem> items = new List<LogItem>();
            IDataReader rdr = table.CreateDataReader();
            mapper.ReadItemsFromReader<LogItem>(rdr, mapper.GenerateMapProperty(typeof(LogItem), rdr, null), items);

            Assert.Equal(2, items.Count);
            Assert.Equal("mario", items[0].UserName);
            // The integer column maps to the enum: 10 is ApplicationStart and 11 is
            // ApplicationStop.
            Assert.Equal(LoggerOperationType.ApplicationStart, items[0].OperationType);
            Assert.Null(items[1].UserName);
            Assert.Equal(LoggerOperationType.ApplicationStop, items[1].OperationType);

            DataTable depths = new DataTable();
            depths.Columns.Add("DEPTH", typeof(float));
            depths.Rows.Add(12.5f);
            List<Place> places = new List<Place>();
            rdr = depths.CreateDataReader();
            // This table has no NAME or CODE column, yet mapping still fills Depth from the float
            // column.
            mapper.ReadItemsFromReader<Place>(rdr, mapper.GenerateMapProperty(typeof(Place), rdr, null), places);
            Assert.Equal(12.5f, places[0].Depth);
        }

        [Fact]
        public void LoggerWritesStartAndStopTraces()
        {
            LoggerManager.FilePrefix = "Nettuno2KTests";
            LoggerManager.ActivateLogger();
            LoggerManager.TraceApplicationStart(null, "avvio");
            LoggerManager.TraceApplicationStop(null, "uscita");

            // The log file sits in LOG under the startup path and is named prefix_yyyyMMdd.xml for
            // today.
            string file = Path.Combine(Path.Combine(Application.StartupPath, "LOG"), "Nettuno2KTests_" + DateTime.Now.ToString("yyyyMMdd") + ".xml");
            string text = "";
            // Polls up to 100 times at 50 ms, about 5 s, until the stop message appears. An
            // IOException while the file is missing or in use just leads to another try.
            for (int i = 0; i < 100 && !text.Contains("uscita"); i++)
            {
                Thread.Sleep(50);
                try { text = File.ReadAllText(file); } catch (IOException) { }
            }
            Assert.Contains("<Message>avvio</Message>", text);
            Assert.Contains("<Message>uscita</Message>", text);
            // 11 is the stop operation type, as in the mapper test.
            Assert.Contains("<OperationTypeInt>11</OperationTypeInt>", text);
            File.Delete(file);
        }
    }
}
