using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MetaFileCreator.Tests
{
    /// <summary>One test a job of MetaFileCreator, each driving frmMain as cMain joins it, on files in a temporary folder.</summary>
    public class MetaFileCreatorTests : IDisposable
    {
        readonly string m_Root = Path.Combine(Path.GetTempPath(), "mfc-" + Guid.NewGuid().ToString("N"));

        public MetaFileCreatorTests()
        {
            Directory.CreateDirectory(Path.Combine(m_Root, "sub"));
            foreach (string name in new[] { "a.dat", "b.dat", "sub/c.dat", "notes.txt" })
                File.WriteAllText(Path.Combine(m_Root, name), "x");
        }

        public void Dispose()
        {
            Directory.Delete(m_Root, true);
        }

        static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text).OrderBy(s => s).ToArray();
        }

        static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "," + r.Cells[1].Value).ToArray();
        }

        static Action<FormDriver> AddMeta(string param, string value)
        {
            return f =>
            {
                f.Get<TextBox>("txtMetaParam").Text = param;
                f.Get<TextBox>("txtMetaValue").Text = value;
                f.Get<Button>("btnAdd_MetaParam").PerformClick();
            };
        }

        Action<FormDriver> TypeFolder()
        {
            return f => f.Get<TextBox>("txtFolderName").Text = m_Root;
        }

        static Action<FormDriver> Select(string list, params int[] indexes)
        {
            return f =>
            {
                foreach (int index in indexes)
                    f.Get<ListView>(list).Items[index].Selected = true;
            };
        }

        [Fact]
        public void FolderListsItsDatFilesWithSubfoldersAndCount()
        {
            string[] listed = null, relisted = null;
            string count = null, recount = null;
            string sub = Path.Combine(m_Root, "sub");
            FormDriver.Run(null, TypeFolder(), f =>
            {
                listed = Names(f.Get<ListView>("lstSelectableFiles"));
                count = f.Get<Label>("lblFileCount").Text;
                f.Get<TextBox>("txtFolderName").Text = sub;
                relisted = Names(f.Get<ListView>("lstSelectableFiles"));
                recount = f.Get<Label>("lblFileCount").Text;
            });
            Assert.Equal(new[] { "a.dat|" + m_Root, "b.dat|" + m_Root, "c.dat|" + sub }, listed);
            Assert.Equal("3", count);
            Assert.Equal(new[] { "c.dat|" + sub }, relisted);
            Assert.Equal("1", recount);
        }

        [Fact]
        public void FilesMoveToTheSelectedListAndBack()
        {
            string[] upper = null, lower = null, upperAfter = null, lowerAfter = null;
            FormDriver.Run(null, TypeFolder(), Select("lstSelectableFiles", 0, 2),
                f => f.Get<Button>("btnAdd_File").PerformClick(),
                f =>
                {
                    upper = Names(f.Get<ListView>("lstSelectableFiles"));
                    lower = Names(f.Get<ListView>("lstSelectedFiles"));
                },
                Select("lstSelectedFiles", 0),
                f => f.Get<Button>("btnDelete_File").PerformClick(),
                f =>
                {
                    upperAfter = Names(f.Get<ListView>("lstSelectableFiles"));
                    lowerAfter = Names(f.Get<ListView>("lstSelectedFiles"));
                });
            Assert.Equal(new[] { "b.dat|" + m_Root }, upper);
            Assert.Equal(new[] { "a.dat|" + m_Root, "c.dat|" + Path.Combine(m_Root, "sub") }, lower);
            Assert.Equal(new[] { "a.dat|" + m_Root, "b.dat|" + m_Root }, upperAfter);
            Assert.Equal(new[] { "c.dat|" + Path.Combine(m_Root, "sub") }, lowerAfter);
        }

        [Fact]
        public void MetaRowsAreAddedDeletedAndCleared()
        {
            string[] added = null, afterDelete = null, afterClear = null;
            FormDriver.Run(null, AddMeta("Operator", "Tanaka"), AddMeta("Cell", "C-12"), AddMeta("Temp", "25"),
                f => added = Rows(f.Get<DataGridView>("dgvEditMeta")),
                f =>
                {
                    var grid = f.Get<DataGridView>("dgvEditMeta");
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    f.Get<Button>("btnDelete_MetaParam").PerformClick();
                    afterDelete = Rows(grid);
                },
                f =>
                {
                    f.Get<Button>("btnClearMetaInfo").PerformClick();
                    afterClear = Rows(f.Get<DataGridView>("dgvEditMeta"));
                });
            Assert.Equal(new[] { "Operator,Tanaka", "Cell,C-12", "Temp,25" }, added);
            Assert.Equal(new[] { "Operator,Tanaka", "Temp,25" }, afterDelete);
            Assert.Empty(afterClear);
        }

        [Fact]
        public void SaveWritesParamValueLinesThatLoadBack()
        {
            string file = Path.Combine(m_Root, "meta.txt");
            var saved = FormDriver.Run(file, AddMeta("Operator", "Tanaka"), AddMeta("Cell", "C-12"),
                f => f.Get<Button>("btnSave").PerformClick());
            Assert.Equal(new[] { "Operator,Tanaka", "Cell,C-12" }, File.ReadAllLines(file));
            Assert.Equal(new[] { "Saving meta info file is Completed." }, saved.MessageBoxes);

            string[] loaded = null;
            FormDriver.Run(null, f => f.Get<TextBox>("txtMetaInfoFileName").Text = file,
                f => loaded = Rows(f.Get<DataGridView>("dgvEditMeta")));
            Assert.Equal(new[] { "Operator,Tanaka", "Cell,C-12" }, loaded);
        }

        [Fact]
        public void CreateWritesHdrXmlBesideEachSelectedFile()
        {
            var run = FormDriver.Run(null, TypeFolder(), Select("lstSelectableFiles", 0, 2),
                f => f.Get<Button>("btnAdd_File").PerformClick(),
                AddMeta("Operator", "Tanaka"), AddMeta("Cell", "C-12"), AddMeta("Lab", "R&D <2>"),
                f => f.Get<Button>("btnCreate").PerformClick());
            Assert.Equal(new[] { "Creating hdrxml file is Completed." }, run.MessageBoxes);
            Assert.False(File.Exists(Path.Combine(m_Root, "b.dat.hdrxml")));
            foreach (string created in new[] { "a.dat.hdrxml", "sub/c.dat.hdrxml" })
            {
                var headers = System.Xml.Linq.XDocument.Load(Path.Combine(m_Root, created)).Descendants("Header")
                    .Select(h => h.Element("Name").Value + "=" + h.Element("Value").Value);
                Assert.Equal(new[] { "Operator=Tanaka", "Cell=C-12", "Lab=R&D <2>" }, headers);
            }
        }

        [Fact]
        public void CreateWithoutSelectedFileOrMetaRowsOrAWritableTargetShowsItsError()
        {
            foreach (string name in new[] { "a.dat.hdrxml", "b.dat.hdrxml", "sub/c.dat.hdrxml" })
                Directory.CreateDirectory(Path.Combine(m_Root, name));
            var run = FormDriver.Run(null, AddMeta("Operator", "Tanaka"),
                f => f.Get<Button>("btnCreate").PerformClick(),
                TypeFolder(), Select("lstSelectableFiles", 0),
                f => f.Get<Button>("btnAdd_File").PerformClick(),
                f => f.Get<Button>("btnClearMetaInfo").PerformClick(),
                f => f.Get<Button>("btnCreate").PerformClick(),
                AddMeta("Operator", "Tanaka"),
                f => f.Get<Button>("btnCreate").PerformClick());
            Assert.Equal(new[] { "Select Tagrt File", "Define Meta Information.", "Creating hdrxml file is Failed." }, run.MessageBoxes);
            Assert.Empty(Directory.GetFiles(m_Root, "*.hdrxml", SearchOption.AllDirectories));
        }
    }
}
