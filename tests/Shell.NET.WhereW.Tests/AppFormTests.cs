/*
 * xUnit tests that drive the WhereW AppForm through its controls. Each test gets a fresh random
 * temp folder holding a small tree of empty files and a settings path inside it, and Dispose
 * restores the UI culture and deletes the folder. TestForm shows the form and exposes its
 * protected controls; Search fills the include, exclude and base boxes, clicks Search and returns
 * the rows as sorted 'first column second column' strings joined by '|'. Test parallelization is
 * turned off for the assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using LR.App;
using Shell.NET.Core.Engines;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shell.NET.WhereW.Tests
{
    public class AppFormTests : IDisposable
    {
        // AppForm as App creates it, shown, on a settings file and a folder tree of its own

        private class TestForm : AppForm
        {
            public TestForm(AppConfig config) : base(config, null)
            {
                Show();
            }
            public System.Drawing.Icon SearchIcon { get { return m_btnSearch.Icon; } }
            public bool SearchShown { get { return m_btnSearch.Visible && !m_btnStop.Visible; } }
            public void StopOnFirstDirectory()
            {
                // The first label change is the base directory being reported as the scan enters
                // it; clicking Stop then makes the engine return before its first entry, so
                // nothing is listed.
                m_lblCurrentFile.TextChanged += (sender, e) => m_btnStop.PerformClick();
            }
            public void ChooseCulture(string culture)
            {
                m_selnCulture.Culture = culture;
            }
            public string Settings
            {
                get { return string.Join("|", m_txtInclude.Text, m_txtExclude.Text, m_baseDirectory.Text, m_selnCulture.Culture); }
            }
            public string Search(string include, string exclude, string baseDirectory)
            {
                m_txtInclude.Text = include;
                m_txtExclude.Text = exclude;
                m_baseDirectory.Text = baseDirectory;
                m_btnSearch.PerformClick();
                // Rows are sorted ordinally so the expected strings do not depend on the file
                // system's listing order; capitals sort first, so Docs comes before a.TXT.
                return string.Join("|", m_listResults.Items.Cast<ListViewItem>()
                    .Select(item => item.Text + " " + item.SubItems[1].Text).OrderBy(row => row, StringComparer.Ordinal));
            }
        }

        private readonly CultureInfo m_culture = Thread.CurrentThread.CurrentUICulture;
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string m_settings;
        private readonly AppConfig m_config;

        public AppFormTests()
        {
            // x.txt.bak shows that a pattern must match the whole name, and sub/obj/e.txt lies
            // under a folder that the exclude 'obj' cuts off.
            foreach (string file in new[] { "a.TXT", "b.cs", "c.cs", "x.txt.bak", "Docs/y.md", "sub/d.txt", "sub/obj/e.txt" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_dir, file)));
                File.WriteAllText(Path.Combine(m_dir, file), "");
            }
            m_settings = Path.Combine(m_dir, "settings", "WhereW.config");
            m_config = new AppConfig(m_settings);
        }
        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = m_culture;
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void StartsWithItsIcon()
        {
            using (TestForm form = new TestForm(m_config))
            {
                Assert.Equal("Shell.NET - Where", form.Text);
                Assert.NotNull(form.SearchIcon);
            }
        }

        /// <summary>
        /// Case 1: Docs matches DOC?, a.TXT matches *.txt, b.cs matches ?.cs, c.cs is excluded by
        /// c*, sub is entered though not listed, and obj is pruned. Case 2: the empty include
        /// matches everything, and only obj and e.txt are dropped.
        /// </summary>
        [Theory]
        [InlineData("*.txt; ?.cs;DOC?", " obj ;c*", "Docs Directory|a.TXT File|b.cs File|sub/d.txt File")]
        [InlineData("", "obj", "Docs Directory|Docs/y.md File|a.TXT File|b.cs File|c.cs File|sub Directory|sub/d.txt File|x.txt.bak File")]
        public void SearchListsMatchesRelativeToBaseDirectory(string include, string exclude, string expected)
        {
            using (TestForm form = new TestForm(m_config))
                Assert.Equal(expected, form.Search(include, exclude, m_dir));
        }

        [Fact]
        public void StopEndsSearch()
        {
            using (TestForm form = new TestForm(m_config))
            {
                form.StopOnFirstDirectory();
                Assert.Equal("", form.Search("", "", m_dir));
                Assert.True(form.SearchShown);
            }
            // A stopped engine searches in full when it is started again
            WhereEngine engine = new WhereEngine();
            int found = 0;
            engine.OnFoundFile += name => found++;
            // Stop leaves the flag set, but DoWhere clears it, so both b.cs and c.cs are found.
            engine.Stop();
            engine.DoWhere(m_dir, "*.cs", "");
            Assert.Equal(2, found);
        }

        [Fact]
        public void MissingBaseDirectoryShowsError()
        {
            using (TestForm form = new TestForm(m_config))
            {
                bool shown = false;
                Timer timer = new Timer { Interval = 200 };
                // The timer ticks on the UI thread during Search and closes the first open form
                // other than the test's own, recording that one appeared.
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form);
                    if (box != null)
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();
                // Listing the missing folder throws; OnSearchClick shows the error, then restores
                // the Search button.
                form.Search("", "", Path.Combine(m_dir, "none"));
                timer.Stop();
                Assert.True(shown);
                Assert.True(form.SearchShown);
            }
        }

        [Fact]
        public void SettingsSavedOnClosingComeBackAtNextStart()
        {
            using (TestForm form = new TestForm(m_config))
            {
                form.Search("*.cs", "obj", m_dir);
                // 'de' comes back only if the selector offers it, that is if a German satellite
                // assembly sits beside the program.
                form.ChooseCulture("de");
                // Closing raises FormClosing, which stores the settings in m_config only in
                // memory; Save writes the file that a new AppConfig then reads back.
                form.Close();
            }
            m_config.Save();
            using (TestForm form = new TestForm(new AppConfig(m_settings)))
                Assert.Equal("*.cs|obj|" + m_dir + "|de", form.Settings);
        }

        [Fact]
        public void GermanListsKindsInGerman()
        {
            using (TestForm form = new TestForm(m_config))
            {
                form.ChooseCulture("de");
                // 'a*;d*' keeps Docs, a.TXT and sub/d.txt, but not Docs/y.md; Dispose puts back
                // the UI culture this test may change.
                Assert.Equal("Docs Verzeichnis|a.TXT Datei|sub/d.txt Datei", form.Search("a*;d*", "", m_dir));
            }
        }
    }
}
