/*
 * Checks the library helpers one at a time: two config files written under a fresh temp folder and
 * read back, result and parameter tables built as callers build them, the cookie store, bitmap
 * encoding and cutting, and an OLE DB adapter given an unusable connection. Each test makes its
 * own data. The config tests call LoadConfigFile first, which sets the folder that the later Save,
 * Add and Remove calls write to, even when the load itself returns false.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using Rallelix.Framework.Library;
using Xunit;

namespace Rallelix.Framework.Tests
{
    public class LibraryTests
    {
        private static string TempDir()
        {
            // A GUID-named folder per call, so no two tests share a config file.
            string dir = Path.Combine(Path.GetTempPath(), "rallelix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UserConfig_keeps_the_password_encrypted_only_when_asked()
        {
            string dir = TempDir();
            Assert.False(UserConfig.LoadConfigFile(dir, "User.cfg"));
            UserConfig.Save("Local", "admin", "admin123", true, true);
            // With password saving on, the plain password must not appear in the file text, yet
            // GetPasswd returns it after the reload.
            Assert.DoesNotContain("admin123", File.ReadAllText(Path.Combine(dir, "User.cfg")));

            Assert.True(UserConfig.LoadConfigFile(dir, "User.cfg"));
            Assert.Equal("Local", UserConfig.GetServer());
            Assert.Equal("admin", UserConfig.GetUserID());
            Assert.Equal("admin123", UserConfig.GetPasswd());
            Assert.True(UserConfig.GetSavePass());
            Assert.True(UserConfig.GetAutoLogin());

            // Saving with both flags false drops the password, so the reload gives an empty
            // string.
            UserConfig.Save("Local", "admin", "admin123", false, false);
            Assert.True(UserConfig.LoadConfigFile(dir, "User.cfg"));
            Assert.Equal("", UserConfig.GetPasswd());
            Assert.False(UserConfig.GetSavePass());
        }

        [Fact]
        public void AutoStartConfig_adds_once_removes_and_reloads()
        {
            string dir = TempDir();
            Assert.False(AutoStartConfig.LoadConfigFile(dir, "AutoStart.cfg"));
            // RemoveAll clears entries left in the list; adding F01 a second time must not create
            // a duplicate.
            AutoStartConfig.RemoveAll();
            AutoStartConfig.Add("F01");
            AutoStartConfig.Add("F02");
            AutoStartConfig.Add("F01");
            Assert.True(AutoStartConfig.LoadConfigFile(dir, "AutoStart.cfg"));
            // Order follows the first Add of each ID.
            Assert.Equal(new[] { "F01", "F02" }, AutoStartConfig.GetMenuIDList());

            AutoStartConfig.Remove("F01");
            Assert.True(AutoStartConfig.LoadConfigFile(dir, "AutoStart.cfg"));
            Assert.Equal(new[] { "F02" }, AutoStartConfig.GetMenuIDList());
            // Loading from a folder with no file returns false and empties the list, so entries
            // from the earlier file do not carry over.
            Assert.False(AutoStartConfig.LoadConfigFile(TempDir(), "AutoStart.cfg"));
            Assert.Empty(AutoStartConfig.GetMenuIDList());
        }

        [Fact]
        public void DBResultInfo_reads_counts_affected_rows_and_failures()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("A").Columns.Add("x");
            ds.Tables[0].Rows.Add("1");
            ds.Tables[0].Rows.Add("2");
            // MakeResultTable(ds) takes its count from the rows already in ds: two rows in table A
            // give ResultRow 2.
            ds.Tables.Add(DBResultInfo.MakeResultTable(ds));
            // The ref overload removes ResultTable from the set, so a second read finds none and
            // returns null.
            DBResultInfo filled = DBResultInfo.GetDBResultInfo(ref ds);
            Assert.True(filled.OK);
            Assert.Equal(2, filled.ResultRow);
            Assert.False(ds.Tables.Contains("ResultTable"));
            Assert.Null(DBResultInfo.GetDBResultInfo(ref ds));

            // An explicit count of 5 replaces the row count.
            ds.Tables.Add(DBResultInfo.MakeResultTable(ds, 5));
            Assert.Equal(5, DBResultInfo.GetDBResultInfo(ds).ResultRow);

            DataSet failed = new DataSet();
            // A result table built from an exception reads as OK false, ResultRow -1 and an error
            // text that starts with the exception message.
            failed.Tables.Add(DBResultInfo.MakeResultTable(new InvalidOperationException("boom")));
            DBResultInfo error = DBResultInfo.GetDBResultInfo(ref failed);
            Assert.False(error.OK);
            Assert.Equal(-1, error.ResultRow);
            Assert.StartsWith("boom", error.ErrorMsg);
        }

        [Fact]
        public void DBParameter_rows_match_what_Menu_and_FrameForm_add()
        {
            DataTable dt = DBParameter.MakeDefaultTable();
            DataRow row = dt.NewRow();
            // Column order is field name, parameter name, type, size and value, the same layout
            // DBParameter.Add produces.
            row.ItemArray = new object[] { "PMenuID", "@PMenuID", typeof(string), 100, "Root" };
            dt.Rows.Add(row);
            dt.Rows.Add("GroupCode", "@GroupCode", typeof(string), 20, "ADMIN");
            // Add prefixes the field name with @ to make ParaName, so No becomes @No.
            DBParameter.Add(ref dt, "No", typeof(Int64), 5, 3);
            Assert.Equal(new object[] { "No", "@No", typeof(Int64), 5, 3 }, dt.Rows[2].ItemArray);
            Assert.Equal("Root", dt.Select("ParaName = '@PMenuID'")[0]["FieldValue"]);

            DataTable none = null;
            // A null table is created here, holding one @UserID row with the given ID.
            DBParameter.AddUserInfo(ref none, "admin");
            Assert.Equal("@UserID", none.Rows[0]["ParaName"]);
            Assert.Equal("admin", none.Rows[0]["FieldValue"]);
        }

        [Fact]
        public void CookieBox_finds_by_site_id_and_seq_and_parses_cookie_strings()
        {
            cookieBox box = new cookieBox();
            box.Add("BANK", "kim", "pw");
            // Two entries under the same site and user, the second with seq 1; Find with that seq
            // returns it, and an unknown site returns null.
            cookieInfo second = box.Add("BANK", "kim", "pw", "1");
            Assert.Equal(2, box.Count("BANK", "kim"));
            Assert.True(box.Exists("BANK", "kim"));
            Assert.Same(second, box.Find("BANK", "kim", "1"));
            Assert.Null(box.Find("BAY", "kim"));

            // Once the seq 1 entry is in use, GetIdleCookie must return the other one; after
            // Remove no idle entry is left for the pair.
            second.StartUse();
            Assert.NotSame(second, box.GetIdleCookie("BANK", "kim"));
            box.Remove("BANK", "kim");
            Assert.Null(box.GetIdleCookie("BANK", "kim"));

            box.SetCookieString("BANK", "kim", "1", "a=1; t=x=y");
            Assert.Equal("a=1; t=x=y", box.GetCookieString("BANK", "kim", "1"));
            // Parsing splits pairs on "; " and each pair on its first '=' only, so "t=x=y" gives t
            // the value "x=y".
            second.SetCookieFromString(second.CookieString);
            CookieCollection cookies = second.Cookie.GetCookies(new Uri("http://www.itembank.co.kr/"));
            Assert.Equal("1", cookies["a"].Value);
            Assert.Equal("x=y", cookies["t"].Value);
            second.SetCookieFromString("a=2; ");
            Assert.Equal("2", second.Cookie.GetCookies(new Uri("http://www.itembank.co.kr/"))["a"].Value);
            // SetCookie on a site and user that were never added throws.
            Assert.Throws<Exception>(() => box.SetCookie("BAY", "lee", new CookieContainer()));
        }

        [Fact]
        public void BitmapUtils_round_trips_and_cuts()
        {
            Bitmap bmp = new Bitmap(100, 100);
            bmp.SetPixel(20, 30, Color.Red);
            Bitmap back = BitmapUtils.ConvertFromBase64String(BitmapUtils.ConvertToBase64String(bmp));
            Assert.Equal(Color.Red.ToArgb(), back.GetPixel(20, 30).ToArgb());

            // The 150 by 60 request from (10, 20) is clipped to the 100 by 100 source, leaving 90
            // by 40, and the red pixel at (20, 30) moves to (10, 10).
            Bitmap cut = BitmapUtils.CutBitmap(bmp, 10, 20, 150, 60);
            Assert.Equal(new Size(90, 40), cut.Size);
            Assert.Equal(Color.Red.ToArgb(), cut.GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void DBAdapterForOleDB_turns_a_failure_into_a_failed_result()
        {
            DataSet ds = new DataSet();
            // The provider cannot be loaded, yet ExecuteQuery does not throw; the failure is left
            // in ds as a result table with OK false and ResultRow -1.
            new DBAdapterForOleDB("Provider=NoSuchProvider;Data Source=nowhere").ExecuteQuery("SELECT 1", ref ds);
            DBResultInfo result = DBResultInfo.GetDBResultInfo(ref ds);
            Assert.False(result.OK);
            Assert.Equal(-1, result.ResultRow);
        }
    }
}
