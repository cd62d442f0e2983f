/*
 * Drives the login window, the main window, its menu and a sample screen through their public
 * members and, by reflection, their private event handlers, checking what comes back from the
 * server at Dialogs.Domain. Find locates a named control anywhere under a form, Call runs a
 * non-public handler directly, and Servers loads the server configuration and points its first row
 * at a chosen address. OpenMain signs in through WebServiceBusiness and shows Main, so the Main
 * and Menu tests all start from a signed-in window. The tests share the User.cfg file beside the
 * executable and the AutoStartConfig list, which is why some of them delete or reset these before
 * they begin.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Rallelix.Framework.Browser;
using Rallelix.Framework.Controls;
using Rallelix.Framework.Forms;
using Rallelix.Framework.Library;
using Xunit;

namespace Rallelix.Framework.Tests
{
    /// <summary>
    /// The program's windows as Program joins them, against the server stand-in.
    /// </summary>
    public class BrowserTests
    {
        /// <summary>
        /// Controls.Find with searchAll true also searches nested panels and pages. Single throws
        /// when no control or more than one control has the name, so a renamed or duplicated
        /// control fails here. The cast throws when the control is of another type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// GetMethod with Instance and NonPublic searches the runtime type. Private handlers
        /// declared only on a base class are not found, and a missing handler makes Invoke throw on
        /// null. Exceptions thrown inside the handler arrive wrapped in TargetInvocationException.
        /// Call(x, h, null, null) passes two null arguments into the params array, not a null
        /// array.
        /// </summary>
        private static void Call(object target, string handler, params object[] args)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Only the "domain" cell of the first row of the first table is overwritten. An empty
        /// table makes Rows[0] throw, and every other setting keeps the value it has in Server.cfg.
        /// </summary>
        private static DataSet Servers(string domain)
        {
            DataSet ds = UtilBrowser.LoadConfigFile(Path.Combine(Dialogs.RepositoryPath, "Rallelix.Framework.Browser"), "Server.cfg");
            ds.Tables[0].Rows[0]["domain"] = domain;
            return ds;
        }

        [Fact]
        public void Login_refuses_empty_and_wrong_entries_signs_in_and_the_next_start_signs_in_by_itself()
        {
            // Removing the saved user file first keeps a sign-in saved by an earlier run from
            // filling the boxes or signing in by itself when the form is shown.
            File.Delete(Path.Combine(Application.StartupPath, "User.cfg"));
            LoginForm login = new LoginForm(Servers(Dialogs.Domain));
            // The empty result means that showing the form raised no message before the test
            // starts typing.
            Assert.Empty(Dialogs.Close(() => { login.Show(); Dialogs.Pump(); }));
            TextBoxDev id = Find<TextBoxDev>(login, "txtUserID");
            TextBoxDev password = Find<TextBoxDev>(login, "txtPasswd");

            // With both boxes empty, the handler's message must be the one about the missing ID.
            Assert.Contains("ID를 입력하세요", Dialogs.Close(() => Call(login, "btnLogin_Click", null, null)));
            id.Text = "admin";
            password.Text = "wrong";
            Assert.Contains("아이디 비밀번호를 확인하세요!", Dialogs.Close(() => Call(login, "btnLogin_Click", null, null)));
            Assert.False(login._OK);

            password.Text = "admin123";
            // Auto-login is checked before the successful click so that the saved file records it.
            // The next assertion requires save-password to be checked too at that point.
            Find<CheckBox>(login, "chkAutoLogin").Checked = true;
            Assert.True(Find<CheckBox>(login, "chkSavePass").Checked);
            Call(login, "btnLogin_Click", null, null);
            Assert.True(login._OK);
            Assert.Equal("admin", login.UserID);
            // UserGroup comes from the row that the login call returned for this user.
            Assert.Equal("ADMIN", login.GetSessionInfo("UserGroup"));

            // A fresh form reads what the successful login saved. It must fill both boxes, then
            // set _OK without any click.
            LoginForm next = new LoginForm(Servers(Dialogs.Domain));
            next.Show();
            Assert.Equal("admin", Find<TextBoxDev>(next, "txtUserID").Text);
            Assert.Equal("admin123", Find<TextBoxDev>(next, "txtPasswd").Text);
            // Waits at most 100 turns of 100 ms, about 10 s, pumping messages each turn so the
            // form's own timing can run.
            for (int i = 0; i < 100 && !next._OK; i++) { Dialogs.Pump(); Thread.Sleep(100); }
            Assert.True(next._OK);

            // Changing the ID after the form is shown must stop the automatic sign-in. The test
            // waits 60 turns of 100 ms, about 6 s, and still expects _OK to be false.
            LoginForm edited = new LoginForm(Servers(Dialogs.Domain));
            edited.Show();
            Find<TextBoxDev>(edited, "txtUserID").Text = "adm";
            for (int i = 0; i < 60; i++) { Dialogs.Pump(); Thread.Sleep(100); }
            Assert.False(edited._OK);
            // After this handler, reloading the file must give an empty user ID and auto-login
            // off.
            Call(edited, "btnErage_Click", null, null);
            edited.Close();
            Assert.True(UserConfig.LoadConfigFile());
            Assert.Equal("", UserConfig.GetUserID());
            Assert.False(UserConfig.GetAutoLogin());
        }

        [Fact]
        public void Login_reports_a_server_that_does_not_answer()
        {
            File.Delete(Path.Combine(Application.StartupPath, "User.cfg"));
            // A local port where the test expects no server to answer. Showing the form must raise
            // a message containing the expected connection-failure text.
            LoginForm login = new LoginForm(Servers("http://localhost:9"));
            Assert.Contains(Dialogs.Close(() => { login.Show(); Dialogs.Pump(); }), text => text.Contains("서버에 접속할 수 없습니다"));
            login.Close();
        }

        private static Main OpenMain(out Rallelix.Framework.Browser.Menu menu)
        {
            // The login result goes through GetDBResultInfo before Tables[0] is handed to Main as
            // the user's row.
            DataSet ds = new WebServiceBusiness(Dialogs.Domain, Dialogs.VitualPath).Login("admin", "admin123");
            DBResultInfo.GetDBResultInfo(ref ds);
            Main main = new Main("Local", Dialogs.Domain, Dialogs.VitualPath, ds.Tables[0]);
            // Showing Main, with its auto-start screens, must raise no message.
            Assert.Empty(Dialogs.Close(() => { main.Show(); Dialogs.Pump(); }));
            // Picks the last Menu in the open-forms list. Last throws InvalidOperationException
            // when Main opened none.
            menu = (Rallelix.Framework.Browser.Menu)Application.OpenForms.Cast<Form>().Last(f => f is Rallelix.Framework.Browser.Menu);
            return main;
        }

        [Fact]
        public void Main_builds_the_menu_opens_auto_start_screens_and_prunes_unknown_ones()
        {
            // The list is reset to a known id, F01, and an id the menu does not have, GONE. The
            // assertions below expect F01 to open and only F01 to remain saved.
            AutoStartConfig.LoadConfigFile();
            AutoStartConfig.RemoveAll();
            AutoStartConfig.Add("F01");
            AutoStartConfig.Add("GONE");
            Rallelix.Framework.Browser.Menu menu;
            using (Main main = OpenMain(out menu))
            {
                TreeView tree = Find<TreeView>(menu, "treMenu");
                // The order of the top menu nodes must match exactly, and the first child of the
                // first node must be the item screen.
                Assert.Equal(new[] { "기초정보", "관리자" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("품목 관리", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("F01", Find<TreeView>(menu, "treAutoStartMenu").Nodes.Cast<TreeNode>().Single().Name);
                AutoStartConfig.LoadConfigFile();
                Assert.Equal(new[] { "F01" }, AutoStartConfig.GetMenuIDList());

                // The auto-start screen F01 becomes the active screen, with Query and Save enabled
                // and Print disabled.
                Assert.Equal("SampleForm", main.ActiveScreen.GetType().Name);
                Assert.True(main.ButtonQuery && main.ButtonSave && !main.ButtonPrint);

                // The first child of the second top node is selected, so the add handler appends
                // F02 after F01 in the saved file. RemoveAll then empties the list again.
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Call(menu, "menuStripAutoStartMenuAdd_Click", null, EventArgs.Empty);
                AutoStartConfig.LoadConfigFile();
                Assert.Equal(new[] { "F01", "F02" }, AutoStartConfig.GetMenuIDList());
                AutoStartConfig.RemoveAll();
            }
        }

        [Fact]
        public void Main_opens_a_screen_twice_from_the_cache_and_runs_its_query_and_save()
        {
            Rallelix.Framework.Browser.Menu menu;
            using (Main main = OpenMain(out menu))
            {
                // Opening the same screen a second time must raise no message and give a new
                // instance rather than reusing the first one.
                main.FormOpen(true, "Sample", "Rallelix.Sample.SampleForm.dll", OpenType.InBrowser, null);
                BaseForm first = main.ActiveScreen;
                Assert.Equal("SampleForm", first.GetType().Name);
                Assert.Same(main, first.Browser);
                Assert.Empty(Dialogs.Close(() => main.FormOpen(true, "Sample", "Rallelix.Sample.SampleForm.dll", OpenType.InBrowser, null)));
                Assert.NotSame(first, main.ActiveScreen);
                // After the two opens, the pack entry for the screen's assembly path must report
                // LastVersion.
                Assert.Equal("LastVersion", AssemblyPacks.Get(@"\FormAssembly\Form\Sample\Rallelix.Sample.SampleForm.dll").Message);

                // The query fills three rows. 555 is written to Qty, saved and read back by a
                // fresh query, then 100 is written and saved again so the next run starts from
                // that value.
                DataGridViewDev grid = main.ActiveScreen.Controls.OfType<DataGridViewDev>().Single();
                main.ActiveScreen.ClickQuery();
                Assert.Equal(3, grid.DT.Rows.Count);
                grid.DT.Rows[0]["Qty"] = 555;
                main.ActiveScreen.ClickSave();
                main.ActiveScreen.ClickQuery();
                Assert.Equal(555, Convert.ToInt32(grid.DT.Rows[0]["Qty"]));
                grid.DT.Rows[0]["Qty"] = 100;
                main.ActiveScreen.ClickSave();

                // ActiveScreen is typed as BaseForm, so the screen's public txtItemName field is
                // read by reflection.
                TextBoxDev name = (TextBoxDev)main.ActiveScreen.GetType().GetField("txtItemName").GetValue(main.ActiveScreen);
                name.Text = "너";
                // CallPopupForControl shows the popup modally and does not return until it closes.
                // The timer ticks inside that modal loop every 200 ms until a modal PopupBaseForm
                // is open. It then stops itself, so later ticks do nothing, selects the first
                // cell, hands that row back and closes the popup.
                System.Windows.Forms.Timer choose = new System.Windows.Forms.Timer { Interval = 200 };
                choose.Tick += (sender, e) =>
                {
                    PopupBaseForm popup = Application.OpenForms.OfType<PopupBaseForm>().FirstOrDefault();
                    if (popup == null || !popup.Modal) return;
                    choose.Stop();
                    DataGridViewDev found = popup.Controls.OfType<DataGridViewDev>().Single();
                    found.CurrentCell = found[0, 0];
                    popup.SetResult(found);
                    popup.Close();
                };
                choose.Start();
                ((FrameForm)main.ActiveScreen).CallPopupForControl(name, EventArgs.Empty);
                // The box now holds the name from the popup's first row instead of the text typed
                // into it.
                Assert.Equal("너트", name.Text);

                // A query on a table that does not exist must report a message naming that table,
                // and opening an unknown assembly must report a message naming the file.
                Assert.Contains(Dialogs.Close(() => ((FrameForm)main.ActiveScreen).ExecuteQuery("SELECT * FROM NoSuchTable", grid)), text => text.Contains("NoSuchTable"));
                Assert.Contains(Dialogs.Close(() => main.FormOpen(true, "Sample", "None.dll", OpenType.InBrowser, null)), text => text.Contains("None.dll"));
            }
        }

        [Fact]
        public void Menu_saves_and_deletes_the_schedule_of_the_chosen_date_and_polls_new_notices()
        {
            Rallelix.Framework.Browser.Menu menu;
            using (Main main = OpenMain(out menu))
            {
                // At startup, the status bar's second item shows the newest notice.
                Assert.Equal("공지: 정기 점검 안내", main.Controls.OfType<StatusStrip>().Single().Items[1].Text);
                DateTime day = new DateTime(2030, 1, 2);
                // The date handler is called directly. The memo for the test's own date starts
                // empty, and after a save, clearing the box and re-selecting the date must reload
                // the saved text.
                Call(menu, "calSchedule_DateSelected", null, new DateRangeEventArgs(day, day));
                TextBoxDev memo = Find<TextBoxDev>(menu, "txtMemo");
                Assert.Equal("", memo.Text);
                memo.Text = "신년 회의";
                Call(menu, "btnScheduleSave_Click", null, EventArgs.Empty);
                memo.Text = "";
                Call(menu, "calSchedule_DateSelected", null, new DateRangeEventArgs(day, day));
                Assert.Equal("신년 회의", memo.Text);
                // After a delete, re-selecting the same date must give an empty memo again.
                Call(menu, "btnScheduleDel_Click", null, EventArgs.Empty);
                Call(menu, "calSchedule_DateSelected", null, new DateRangeEventArgs(day, day));
                Assert.Equal("", memo.Text);

                WebServiceBusiness service = new WebServiceBusiness(Dialogs.Domain, Dialogs.VitualPath);
                // A notice is inserted directly with SQL. Calling the timer handler then polls at
                // once instead of waiting for the timer.
                service.ExecuteSave("INSERT INTO Notice (Subject, CreateTime, Type, Body) VALUES ('긴급 공지', NOW(), 'text', '본문')", new DataSet());
                try
                {
                    Call(menu, "mTimer_Tick", null, EventArgs.Empty);
                    DataGridViewDev notices = Find<DataGridViewDev>(menu, "grdNotice");
                    Assert.Equal("긴급 공지", notices.GetValue(0, "Subject"));
                    Assert.Equal("공지: 긴급 공지", main.Controls.OfType<StatusStrip>().Single().Items[1].Text);
                }
                finally
                {
                    // Runs even when an assertion fails, so later runs see only the notices they
                    // expect.
                    service.ExecuteSave("DELETE FROM Notice WHERE Subject = '긴급 공지'", new DataSet());
                }
            }
        }
    }
}
