/*
 * Runs the SOAP clients WebServiceBusiness and WebServiceBase against a running server and checks
 * plain queries, procedure query and save, failure answers, login, assembly download, update
 * checks and a client compiled from the WSDL. Every answer DataSet goes through Result, which
 * builds the DBResultInfo whose OK, ResultRow and ErrorMsg the assertions read. The SampleItem
 * table is shared by all tests, so the save test ends by putting its rows back, and the filter
 * counts other tests expect depend on that. The update test also writes into the server's Update
 * folder and deletes those files when it finishes.
 */
using System;
using System.Data;
using System.IO;
using Rallelix.Framework.Browser;
using Rallelix.Framework.Library;
using Xunit;

namespace Rallelix.Framework.Tests
{
    /// <summary>
    /// The SOAP clients against the running server stand-in.
    /// </summary>
    public class ServerTests
    {
        private readonly WebServiceBusiness business = new WebServiceBusiness(Dialogs.Domain, Dialogs.VitualPath);
        private readonly WebServiceBase baseService = new WebServiceBase(Dialogs.Domain, Dialogs.VitualPath);

        /// <summary>
        /// GetDBResultInfo takes the DataSet by reference, so callers must hold the answer in a
        /// local variable and pass it with ref.
        /// </summary>
        private static DBResultInfo Result(ref DataSet ds)
        {
            return DBResultInfo.GetDBResultInfo(ref ds);
        }

        [Fact]
        public void ExecuteQuery_returns_the_rows_and_a_result_table()
        {
            // Only rows with UseYN = 'Y' count here, so the restored B001 row, which is inserted
            // with 'N', stays out of the expected two.
            DataSet ds = business.ExecuteQuery("SELECT ItemCode, ItemName FROM SampleItem WHERE UseYN = 'Y' ORDER BY ItemCode");
            DBResultInfo result = Result(ref ds);
            Assert.True(result.OK);
            Assert.Equal(2, result.ResultRow);
            Assert.Equal("볼트", ds.Tables[0].Rows[0]["ItemName"]);
        }

        [Fact]
        public void Procedure_save_applies_added_changed_and_deleted_rows_then_query_reads_them()
        {
            DataTable dtPara = DBParameter.MakeDefaultTable();
            DBParameter.Add(ref dtPara, "ItemName", typeof(string), 100, "");
            DataSet ds = business.ExecuteProcQuery("Q", "BP_Sample_Q", dtPara, new DataSet());
            Assert.True(Result(ref ds).OK);
            DataTable items = ds.Tables[0];
            // Values follow the column order ItemCode, ItemName, Qty, UseYN. The code is "T" plus
            // the tick count modulo 100000; ticks ending in 12345 give "T12345", which the LIKE
            // 'T%' checks and the cleanup both match.
            items.Rows.Add("T" + DateTime.Now.Ticks % 100000, "시험", 7, "Y");
            items.Rows[0]["Qty"] = 101;
            // With one row added, one changed and one deleted, the save is expected to report 3
            // affected rows.
            items.Rows[2].Delete();
            DataSet save = new DataSet();
            // A DataTable can belong to only one DataSet, so a copy is added. The copy keeps each
            // row's Added, Modified or Deleted state, which the save call needs.
            save.Tables.Add(items.Copy());
            save = business.ExecuteProcSave("S", "BP_Sample_S", null, save);
            DBResultInfo saved = Result(ref save);
            Assert.True(saved.OK, saved.ErrorMsg);
            Assert.Equal(3, saved.ResultRow);

            DataSet after = business.ExecuteQuery("SELECT ItemCode, Qty FROM SampleItem ORDER BY ItemCode");
            Result(ref after);
            // Ordered by ItemCode, the first row is the one edited before the save, which now has
            // Qty 101.
            Assert.Equal(101, Convert.ToInt32(after.Tables[0].Rows[0]["Qty"]));
            Assert.Equal(0, after.Tables[0].Select("ItemCode = 'B001'").Length);
            Assert.Equal(1, after.Tables[0].Select("ItemCode LIKE 'T%'").Length);

            // Undoes the save: removes the added T rows, re-inserts B001 and sets A001 back to
            // 100, so later runs see the same data.
            business.ExecuteSave("DELETE FROM SampleItem WHERE ItemCode LIKE 'T%'", new DataSet());
            business.ExecuteSave("INSERT INTO SampleItem VALUES ('B001', '와셔', 0, 'N')", new DataSet());
            business.ExecuteSave("UPDATE SampleItem SET Qty = 100 WHERE ItemCode = 'A001'", new DataSet());
        }

        [Fact]
        public void A_failing_procedure_or_an_unserved_database_kind_answers_not_OK()
        {
            DataSet ds = business.ExecuteProcQuery("Q", "BP_NoSuchProcedure", null, new DataSet());
            Assert.False(Result(ref ds).OK);

            // An Oracle connection is expected to fail as well, so a kind the server does not
            // serve comes back as not OK.
            ds = business.UserExecuteQuery(DBKind.Oracle, "Data Source=x", "SELECT 1");
            Assert.False(Result(ref ds).OK);

            DataSet save = new DataSet();
            save.Tables.Add(new DataTable("T"));
            save.Tables[0].Columns.Add("ItemCode");
            save.Tables[0].Rows.Add("A001");
            save = business.ExecuteProcSave("S", "BP_NoSuchProcedure", null, save);
            Assert.False(Result(ref save).OK);
        }

        [Fact]
        public void Login_answers_the_users_row_only_for_the_right_password()
        {
            // A match answers exactly one user row. A wrong password answers zero rows, not an
            // error.
            DataSet good = business.Login("admin", "admin123");
            DBResultInfo result = Result(ref good);
            Assert.Equal(1, result.ResultRow);
            Assert.Equal("ADMIN", good.Tables[0].Rows[0]["UserGroup"]);

            DataSet wrong = business.Login("admin", "nope");
            Assert.Equal(0, Result(ref wrong).ResultRow);
        }

        [Fact]
        public void AssemblyDownload_sends_the_file_then_LastVersion_and_reports_a_missing_one()
        {
            string path = @"\FormAssembly\Form\Sample\Rallelix.Sample.SampleForm.dll";
            // The answer array carries the status at index 1, the file bytes at 2 and the server's
            // timestamp at 3. An old timestamp forces the file to be sent.
            object[] first = baseService.AssemblyDownload(Dialogs.VitualPath, path, new DateTime(1601, 1, 1));
            Assert.Equal("YES", first[1]);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Dialogs.ServerPath, "FormAssembly", "Form", "Sample", "Rallelix.Sample.SampleForm.dll")), (byte[])first[2]);

            // Sending back the timestamp just received makes the server answer LastVersion without
            // the file.
            object[] again = baseService.AssemblyDownload(Dialogs.VitualPath, path, (DateTime)first[3]);
            Assert.Equal("LastVersion", again[1]);

            Assert.Equal("FileNotExists", baseService.AssemblyDownload(Dialogs.VitualPath, @"\FormAssembly\Form\Sample\None.dll", DateTime.MinValue)[1]);
            // A path into the bin folder is answered FileNotExists too.
            Assert.Equal("FileNotExists", baseService.AssemblyDownload(Dialogs.VitualPath, @"\bin\Rallelix.StubServer.exe", DateTime.MinValue)[1]);
        }

        [Fact]
        public void UpdateCheck_finds_files_the_client_lacks_or_has_older()
        {
            string update = Path.Combine(Dialogs.ServerPath, "Update");
            Directory.CreateDirectory(update);
            string client = Path.Combine(Path.GetTempPath(), "rallelix-client-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(client);
            try
            {
                File.WriteAllText(Path.Combine(update, "Rallelix.Sample.txt"), "new");
                File.SetLastWriteTime(Path.Combine(update, "Rallelix.Sample.txt"), new DateTime(2026, 1, 2));
                UtilBrowser util = new UtilBrowser(baseService);
                // The client folder lacks the file, so both checks report that an update is
                // needed.
                Assert.True(util.UpdateCheck(client));
                Assert.True(util.UpdateCheckSimple(client));

                File.WriteAllText(Path.Combine(client, "Rallelix.Sample.txt"), "new");
                // The client copy is now newer than the server's, so neither check asks for an
                // update.
                File.SetLastWriteTime(Path.Combine(client, "Rallelix.Sample.txt"), new DateTime(2026, 1, 3));
                Assert.False(util.UpdateCheck(client));
                Assert.False(util.UpdateCheckSimple(client));

                File.WriteAllText(Path.Combine(update, "RallelixUpdater.exe"), "updater");
                // The updater file alone does not make either check report an update.
                Assert.False(util.UpdateCheck(client));
                Assert.False(util.UpdateCheckSimple(client));
                Assert.True(util.UpdateDownloadUpdater(client));
                Assert.Equal("updater", File.ReadAllText(Path.Combine(client, "RallelixUpdater.exe")));
                // The client now has the updater, so a second download call returns false.
                Assert.False(util.UpdateDownloadUpdater(client));
            }
            finally
            {
                // Removes the server-side files in any case, so later runs start with the same
                // Update folder.
                File.Delete(Path.Combine(update, "Rallelix.Sample.txt"));
                File.Delete(Path.Combine(update, "RallelixUpdater.exe"));
                Directory.Delete(client, true);
            }
        }

        [Fact]
        public void webService_compiles_a_client_from_the_WSDL_and_shows_HelloWorld()
        {
            // GetWebService runs through Dialogs.Close, and the text it returns must contain the
            // HelloWorld answer.
            Assert.Contains("Hello World", Dialogs.Close(() => new webService().GetWebService()));
        }
    }
}
