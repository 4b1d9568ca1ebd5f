/*
 * Builds a virtual-mode ThmDataListView with name and depth columns over three Sounding models,
 * then checks text filtering and CSV export. Rows reads the model behind each shown item, so the
 * assertions compare model instances rather than text.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using it.Soldevia.FX.Windows.Forms.ListView;
using Xunit;

namespace Nettuno2K.Tests.Windows.ListView
{
    public class ListViewTests
    {
        public class Sounding
        {
            public string Name { get; set; }
            public double Depth { get; set; }
        }

        private static readonly Sounding Porto = new Sounding { Name = "Porto", Depth = 3.26 };
        /// <summary>
        /// The name contains the CSV separator ";" to test quoting, and the depth 12 gives the text
        /// filter a match found only in the depth column.
        /// </summary>
        private static readonly Sounding Rada = new Sounding { Name = "Rada; est", Depth = 12 };
        private static readonly Sounding Molo = new Sounding { Name = "Molo", Depth = 1.5 };

        private static ThmDataListView MakeList()
        {
            ThmDataListView list = new ThmDataListView();
            OLVColumn name = new OLVColumn { AspectName = "Name", Text = "Nome" };
            // "{0:N1}" shows one decimal, so under it-IT 3.26 becomes "3,3" and 12 becomes "12,0".
            OLVColumn depth = new OLVColumn { AspectName = "Depth", Text = "Profondità", AspectToStringFormat = "{0:N1}" };
            list.AllColumns.AddRange(new[] { name, depth });
            list.Columns.AddRange(new[] { name, depth });
            list.VirtualMode = true;
            list.SetObjects(new[] { Porto, Rada, Molo });
            return list;
        }

        private static object[] Rows(ThmDataListView list)
        {
            object[] rows = new object[list.Items.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = ((OLVListItem)list.Items[i]).RowObject;
            return rows;
        }

        [Fact]
        public void TextFilterKeepsTheMatchingModels()
        {
            ThmDataListView list = MakeList();
            // "O" matches "Porto" and "Molo" but not "Rada; est", so matching ignores case;
            // Objects still counts all three because the filter only hides rows.
            list.AddModelFilter(new TextMatchFilter(list, "O"), true);
            Assert.Equal(new object[] { Porto, Molo }, Rows(list));
            Assert.Equal(3, ((System.Collections.IList)list.Objects).Count);

            // a new text filter replaces the previous one; removing it shows every model again
            list.AddModelFilter(new TextMatchFilter(list, "12"), true);
            Assert.Equal(new object[] { Rada }, Rows(list));
            list.RemoveModelFilter(typeof(TextMatchFilter));
            Assert.Equal(3, list.Items.Count);
        }

        [Fact]
        public void ExportCsvWritesTheShownRowsInOrder()
        {
            ThmDataListView list = MakeList();
            // Column 1 is depth, so descending order is 12, 3.26, 1.5.
            list.Sort(list.GetColumn(1), System.Windows.Forms.SortOrder.Descending);
            string file = Path.GetTempFileName();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // it-IT uses a decimal comma. CurrentCulture is thread state, so it is restored in
            // finally even if the export throws.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                ListViewExport.ExportGridCSV(list, file);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // The header uses the columns' Text, the field containing ";" is quoted, and the rows
            // keep the sorted order.
            Assert.Equal(new[] { "Nome;Profondità", "\"Rada; est\";12,0", "Porto;3,3", "Molo;1,5" }, File.ReadAllLines(file));
            File.Delete(file);
        }
    }
}
