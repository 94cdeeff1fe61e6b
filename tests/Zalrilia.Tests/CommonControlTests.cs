/*
 * Tests shared controls and helpers: the quote grid filled from the cached goods table and redrawn
 * after a tick, equality of appearance styles with and without a font, and the updater launch,
 * which runs in separate processes. Each test instance gets its own temporary folder, and Dispose
 * deletes it with its contents. The update test copies the program's libraries into that folder
 * and compiles two small executables there, so the updater is found beside the client that starts
 * it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Tests
{
    public class CommonControlTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps the folders of repeated or parallel runs apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cc-" + Guid.NewGuid().ToString("N"));

        public CommonControlTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void QuoteGridShowsGoodsRowsAndRefreshesARowOnATick()
        {
            var table = new DataTable("AdvQuote");
            table.Columns.Add("Exchange");
            table.Columns.Add("SecCode");
            table.Columns.Add("Name");
            table.Columns.Add("Sort");
            table.Columns.Add("DecimalPlace");
            // Exchange plus SecCode is the key. Two rows are on exchange 17 and one is on 18, so
            // the filter below has a row to exclude.
            table.PrimaryKey = new[] { table.Columns["Exchange"], table.Columns["SecCode"] };
            table.Rows.Add("17", "600100", "同方股份", "1", "2");
            table.Rows.Add("17", "600101", "明星电力", "1", "2");
            table.Rows.Add("18", "000001", "平安银行", "1", "2");
            Caches.MemoryData[MemoryCacheType.AdvQuote] = table;

            var drawn = new Dictionary<string, string>();
            using (var form = new Form())
            {
                var list = new QuoteList { Dock = DockStyle.Fill };
                // Every cell draw is recorded by goods code and field name, so the test can check
                // the displayed text without reading pixels. PriceSources.CustomDrawCell runs
                // before the text is recorded.
                list.CustomDrawCell += (s, e) =>
                {
                    var goods = (QuoteGoods)list.GetRow(e.DrawArgs.RowHandle);
                    PriceSources.CustomDrawCell(goods.Category, goods, e);
                    drawn[goods.GoodsCode + " " + e.DrawArgs.Column.FieldName] = e.DrawArgs.DisplayText;
                };
                form.Size = new System.Drawing.Size(800, 400);
                form.Controls.Add(list);
                form.Show();

                // The filter keeps the two exchange-17 rows. CreateField reads
                // VisibleGoods.QuoteCategory, so it is called after GoodsRows is set.
                list.GoodsRows = QuoteCategoryManager.SelectGoodsRow("Exchange='17'", true);
                PriceSources.CreateField(list.Columns, list.VisibleGoods.QuoteCategory);
                // Refresh followed by DoEvents forces painting, and painting is what fills the
                // drawn dictionary.
                form.Refresh();
                Application.DoEvents();

                Assert.Equal(2, list.RowCount);
                Assert.Equal(2, list.VisibleGoods.Count);
                var first = (QuoteGoods)list.GetRow(0);
                Assert.Equal("600100", first.GoodsCode);
                Assert.Equal("同方股份", first.Name);
                // The grid row and FindGoods return the same object, so a tick applied to that
                // object is seen by the grid.
                Assert.Same(first, QuoteCategoryManager.FindGoods("17", "600100"));
                Assert.Equal("同方股份", drawn["600100 Name"]);
                // Before any tick, Last is drawn as a dash.
                Assert.Equal("-", drawn["600100 Last"]);

                // The tick carries only Last = 10.5. It is drawn as 10.50, matching the table's
                // DecimalPlace of 2.
                var tik = new TikQuote(new Goods("17", "600100"));
                tik.Add(QuotePartical.Last, 10.5m);
                first.UpdateTikQuote(tik);
                // The row handle is found from the goods' position in VisibleGoods, and only that
                // row is redrawn.
                int index = list.VisibleGoods.IndexOf(tik.Goods.Id);
                list.RefreshRow(list.GetRowHandle(index));
                Application.DoEvents();

                Assert.Equal("10.50", drawn["600100 Last"]);
                form.Close();
            }
        }

        [Fact]
        public void AppearanceStyleWithAFontDiffersFromOneWithout()
        {
            // Equal styles must hash alike, and the hash counts the font.
            var plain = new AppearanceStyle { ForeColor = System.Drawing.Color.Red };
            // The clone is equal to the original until the font is set, so the inequality below
            // can only come from the font.
            var withFont = (AppearanceStyle)plain.Clone();
            withFont.Font = new System.Drawing.Font("宋体", 9f);

            Assert.NotEqual(plain, withFont);
            // A style with a font must also equal its own clone.
            Assert.Equal(withFont, withFont.Clone());
        }

        [Fact]
        public void UpdateCheckStartsTheUpdaterWithItsArguments()
        {
            File.WriteAllText(Path.Combine(dir, "UpdateList.xml"),
                "<?xml version=\"1.0\"?><AutoUpdater><Application><Version>1.2.3.4</Version></Application>" +
                "<Updater><Url>http://127.0.0.1:8765/</Url></Updater></AutoUpdater>");
            UpdateManager.Load(Path.Combine(dir, "UpdateList.xml"));
            Assert.Equal(new Version(1, 2, 3, 4), UpdateManager.UpdateInfo.Version);
            Assert.Equal(new Uri("http://127.0.0.1:8765/"), UpdateManager.UpdateInfo.Url);

            // Update.exe is looked up beside the running program, so a small client is built into
            // the folder with a recording Update.exe and asked for an unattended update.
            string apis = typeof(UpdateManager).Assembly.Location;
            // The client runs from dir, so the library under test and every DLL beside it are
            // copied there for it to load.
            foreach (string dll in Directory.GetFiles(Path.GetDirectoryName(apis), "*.dll"))
            {
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));
            }
            File.Copy(apis, Path.Combine(dir, Path.GetFileName(apis)));
            // The recording Update.exe writes its command-line arguments to args.txt in its own
            // folder. Element 0 is its own path, so the checks start at index 1.
            Compile("Update.exe", "class P { static void Main() { System.IO.File.WriteAllLines(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"args.txt\"), System.Environment.GetCommandLineArgs()); } }");
            // The client loads the list named by its first argument and asks for an Auto update.
            // It prints only if Update returns, so empty output shows the client exited inside
            // Update.
            Compile("Client.exe", "class P { static void Main(string[] a) { Zalrilia.Apis.CommonControl.UpdateManager.Load(a[0]); Zalrilia.Apis.CommonControl.UpdateManager.Update(Zalrilia.Apis.CommonControl.UpdateMode.Auto); System.Console.WriteLine(\"not exited\"); } }",
                Path.Combine(dir, Path.GetFileName(apis)), "System.Windows.Forms.dll");

            // The program is run under mono, with both paths quoted so spaces in the temporary
            // path do not split the arguments.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Client.exe") + "\" \"" + Path.Combine(dir, "UpdateList.xml") + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            string output;
            using (Process client = Process.Start(start))
            {
                // All output is read before WaitForExit, so the child cannot block on a full
                // output pipe.
                output = client.StandardOutput.ReadToEnd();
                client.WaitForExit();
            }
            string argsFile = Path.Combine(dir, "args.txt");
            // Update.exe may still be running after the client exits. The file is polled for up to
            // 10 seconds (100 × 100 ms), then given 200 ms more so the write can finish.
            for (int i = 0; i < 100 && !File.Exists(argsFile); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(200);

            Assert.Equal(string.Empty, output);
            string[] args = File.ReadAllLines(argsFile);
            // args[2] and args[3] carry the unattended mode, and args[1] is the path of the client
            // that launched the updater.
            Assert.Equal(new[] { "Auto=True", "Param=AutoRun" }, new[] { args[2], args[3] });
            Assert.Equal(Path.Combine(dir, "Client.exe"), args[1]);
        }

        /// <summary>
        /// Compiles the source into an executable in dir. A compile error fails the test with the
        /// file name as its message.
        /// </summary>
        private void Compile(string name, string source, params string[] references)
        {
            using (var provider = new CSharpCodeProvider())
            {
                var options = new CompilerParameters(references, Path.Combine(dir, name), false);
                options.GenerateExecutable = true;
                CompilerResults results = provider.CompileAssemblyFromSource(options, source);
                Assert.False(results.Errors.HasErrors, name);
            }
        }
    }
}
