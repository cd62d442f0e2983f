/*
 * Builds the main menu screen: a menu tree loaded from the server, an auto-start list, a notice
 * grid, and a per-user schedule memo tied to a calendar. On first show, Menu_Shown loads the tree
 * recursively through LoadMenu, then the schedule, then the notices, and finally the auto-start
 * list, which resolves its saved menu IDs against the loaded tree. A half-hour timer calls
 * getNoticeNew, which asks for notices newer than LastNoticeNo and puts the newest one at the top
 * of the grid. SetLastNotice keeps LastNoticeNo in step with the top row and reports that row's
 * subject to the browser.
 */
using Rallelix.Framework.Library;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Rallelix.Framework.Browser.Properties;
using System.Reflection;
using System.Collections.Generic;
using System.Web;

namespace Rallelix.Framework.Browser
{
    public partial class Menu : Forms.FrameForm
    {
        /// <summary>
        /// Number of the notice in the grid's top row. It is sent as the lower bound in
        /// getNoticeNew and compared in SetLastNotice to tell whether the top notice is new. It
        /// starts at 0, so the first load counts any positive number as new.
        /// </summary>
        private int LastNoticeNo = 0;

        System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

        public Menu()
        {
            InitializeComponent();

            // The tab image lists are created in code instead of the designer, so the ImageKey
            // values set below only resolve after these Add calls.
            this.tabMenu.ImageList = new System.Windows.Forms.ImageList();

            this.tabMenu.ImageList.Images.Add("ICON_TREE", Properties.Resources.ICON_TREE);

            this.tabPageMenu.ImageKey = "ICON_TREE";
            this.tabPageAutoStartMenu.ImageKey = "ICON_TREE";

            // The order of the images matters: LoadMenu and LoadAutoStartMenu pick icons by index,
            // where 0 is FolderClose and 2 is Form.
            this.treMenu.ImageList = new System.Windows.Forms.ImageList();
            this.treMenu.ImageList.Images.Add("FolderClose", Properties.Resources.ICON_FOLDER_CLOSE);
            this.treMenu.ImageList.Images.Add("FolderOpen", Properties.Resources.ICON_FOLDER_OPEN);
            this.treMenu.ImageList.Images.Add("Form", Properties.Resources.ICON_FORM);

            this.treAutoStartMenu.ImageList = new System.Windows.Forms.ImageList();
            this.treAutoStartMenu.ImageList.Images.Add("FolderClose", Properties.Resources.ICON_FOLDER_CLOSE);
            this.treAutoStartMenu.ImageList.Images.Add("FolderOpen", Properties.Resources.ICON_FOLDER_OPEN);
            this.treAutoStartMenu.ImageList.Images.Add("Form", Properties.Resources.ICON_FORM);

            this.tabNotice.ImageList = new System.Windows.Forms.ImageList();
            this.tabNotice.ImageList.Images.Add("ICON_HEAD", Properties.Resources.ICON_HEAD);

            this.tabPageNotice.ImageKey = "ICON_HEAD";

            // The exchange-rate and schedule tabs share the notice tab's ImageList, so they can
            // use the same ICON_HEAD key.
            this.tabExchangeRate.ImageList = this.tabNotice.ImageList;
            this.tabPageExchangeRate.ImageKey = "ICON_HEAD";

            this.tabSchedule.ImageList = this.tabNotice.ImageList;
            this.tabPageSchedule.ImageKey = "ICON_HEAD";

            // A Windows Forms timer raises Tick on the UI thread, so mTimer_Tick can change the
            // grid's table directly.
            mTimer.Interval = 1800000;  // 30분
            mTimer.Tick += mTimer_Tick;
            mTimer.Start();
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            getNoticeNew();
        }

        private void getNotice()
        {
            // Queries through the grid itself. Its designer setting names BP_Notice_Q as the query
            // procedure. SetLastNotice then reads the new top row.
            ExecuteProcQuery("Q", this.grdNotice, null);
            SetLastNotice();
        }

        private void getNoticeNew()
        {
            DataTable inputTable = DBParameter.MakeDefaultTable();

            // Passes LastNoticeNo as the No parameter of BP_Notice_New_Q, so the server can limit
            // the result to later notices.
            DBParameter.Add(ref inputTable, "No", typeof(Int64), 5, LastNoticeNo);

            DataSet outputData = new DataSet();

            DBResultInfo result = this.Browser.ExecuteProcQuery("Q", "BP_Notice_New_Q", inputTable, ref outputData);

            if (result.OK)
            {
                if (outputData.Tables.Count == 0 || outputData.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                // Only the first returned row is used, even if several come back. Copying the
                // ItemArray needs the result columns in the same order as the grid's table.
                // InsertAt(0) puts the row at the top, where SetLastNotice reads it.
                DataRow newrow = this.grdNotice.DT.NewRow();
                newrow.ItemArray = outputData.Tables[0].Rows[0].ItemArray;
                this.grdNotice.DT.Rows.InsertAt(newrow, 0);

                SetLastNotice();
            }

            outputData.Dispose();
        }

        private void SetLastNotice()
        {
            // With an empty grid, nothing is reported and LastNoticeNo stays the same.
            if (this.grdNotice.RowCount > 0)
            {
                // Makes row 0 current, using the first column shown so the cell is visible, before
                // reading No. Example: LastNoticeNo 12 and a top row with No 13 gives the flag 12
                // < 13 = true, and LastNoticeNo becomes 13.
                this.grdNotice.CurrentCell = this.grdNotice[this.grdNotice.FirstDisplayedCell.ColumnIndex, 0];
                int noticeNo = this.grdNotice.GetValueInt("No");
                this.Browser.SetLastNotice(string.Format("{0}", this.grdNotice.GetValue(0, "Subject")), (LastNoticeNo < noticeNo));

                LastNoticeNo = noticeNo;
            }
        }

        private void Menu_Shown(object sender, EventArgs e)
        {
            // If the root menu load fails or returns no rows, the method returns here. The
            // schedule, notices and auto-start list are then never loaded.
            TreeNode[] nodes = LoadMenu("Root");

            if (nodes == null)
            {
                return;
            }

            foreach (TreeNode node in nodes)
            {
                this.treMenu.Nodes.Add(node);
            }

            // LoadAutoStartMenu must come after the tree is filled, because GetMenuInfo looks up
            // each saved ID in treMenu.Nodes.
            GetScheduleDate();
            this.getNotice();

            LoadAutoStartMenu(true);
        }

        public override void ReceiveTransData(string action, object[] param)
        {
            // Any other action is ignored.
            if (action == "ShowLastNotice")
            {
                if (this.grdNotice.RowCount == 0)
                {
                    return;
                }

                // Row 0 is made current because ShowNotice reads Subject, Type and Body from the
                // current row.
                this.grdNotice.CurrentCell = this.grdNotice[this.grdNotice.FirstDisplayedCell.ColumnIndex, 0];
                this.ShowNotice();
            }
        }

        /// <summary>
        /// Returns the child nodes of PMenuID. It calls itself for each Group row, so the whole
        /// tree is fetched one level per server call. It returns null on failure, on a non-OK
        /// result, or when there are no rows. A failing nested call therefore shows its group as
        /// empty, not as an error for the whole tree.
        /// </summary>
        private TreeNode[] LoadMenu(string PMenuID)
        {
            TreeNode[] treeNodes = null;

            DataTable inputParam = DBParameter.MakeDefaultTable();
            DataSet outputData = new DataSet();

            try
            {
                DataRow drow1 = inputParam.NewRow();
                // Each parameter row holds a name, a stored-procedure parameter name, a type, a
                // size and a value. This row is built by hand, and the next three use Rows.Add
                // with the same layout.
                drow1.ItemArray = new object[] { "PMenuID", "@PMenuID", typeof(string), 100, PMenuID };
                inputParam.Rows.Add(drow1);

                inputParam.Rows.Add("GroupCode", "@GroupCode", typeof(string), 20, this.GetSessionInfo("UserGroup"));
                inputParam.Rows.Add("UserID", "@UserID", typeof(string), 20, this.GetSessionInfo("UserID"));
                inputParam.Rows.Add("UserType", "@UserType", typeof(string), 20, this.GetSessionInfo("UserType"));

                DBResultInfo result = this.Browser.ToolExecuteProcQuery("Q", "BP_MenuInfo", inputParam, ref outputData);
                if (result == null)
                {
                    // Thrown inside the try, so the catch below shows it in the error window and
                    // the method returns null.
                    throw new System.Exception("메뉴를 가져오는동안 예상치 못한 오류가 발생!");
                }

                if (result.OK == false)
                {
                    this.Browser.ShowErrorWindow(result);
                    return null;
                }

                if (result.ResultRow == 0)
                {
                    return null;
                }

                // The array is sized from ResultRow, and the loop fills it from Tables[0]. Both
                // counts are expected to match.
                treeNodes = new TreeNode[result.ResultRow];

                //MenuID와 그밖의 정보를 Tag에 보관한다.

                int i = 0;
                foreach (DataRow row in outputData.Tables[0].Rows)
                {
                    MenuInfo menu = new MenuInfo();
                    menu.MenuID = row["MenuID"].ToString();
                    menu.PMenuID = row["PMenuID"].ToString();
                    menu.MenuType = row["MenuType"].ToString();
                    menu.MenuName = row["MenuName"].ToString();

                    // Only Form rows read ModuleID, FormID and AssemblyName. For other types these
                    // fields stay unset in the MenuInfo.
                    if (menu.MenuType == "Form")
                    {
                        menu.ModuleID = row["ModuleID"].ToString();
                        menu.FormID = row["FormID"].ToString();
                        menu.AssemblyName = row["AssemblyName"].ToString();
                    }

                    TreeNode[] childs = null;

                    if (menu.MenuType == "Group")
                    {
                        childs = this.LoadMenu(menu.MenuID);
                    }

                    TreeNode node = null;

                    if (menu.MenuType == "Group")
                    {
                        if (childs == null)
                        {
                            // A group without children still gets the folder icon (index 0) and
                            // remains a leaf of the TreeView.
                            node = new TreeNode(menu.MenuName, 0, 0);
                        }
                        else
                        {
                            node = new TreeNode(menu.MenuName, 0, 0, childs);
                        }
                    }
                    else
                    {
                        node = new TreeNode(menu.MenuName, 2, 2);
                    }

                    // Name holds the MenuID so the auto-start add and remove handlers can read it
                    // from the selected node. Tag holds the full MenuInfo for NodeMenuOpen and
                    // GetMenuInfo.
                    node.Name = menu.MenuID;
                    node.Text = menu.MenuName;
                    node.Tag = menu;

                    treeNodes[i] = node;
                    i++;
                }
            }
            catch (System.Exception ex)
            {
                Browser.ShowErrorWindow(ex);
                return null;
            }

            return treeNodes;
        }

        private void TreeMenu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NodeMenuOpen(e.Node, false);
        }

        private void NodeMenuOpen(TreeNode node, bool IsAutoStart)
        {
            if (node == null || node.Tag == null)
            {
                return;
            }

            // A double-click opens a form only on the selected node. An auto-start call skips this
            // check.
            if (node.IsSelected == false && IsAutoStart == false)
            {
                return;
            }

            MenuInfo item = node.Tag as MenuInfo;

            // Group nodes never open a form.
            if (item.MenuType == "Group")
            {
                return;
            }

            Browser.SetStatusMessage(item.MenuName + " 화면을 열고 있습니다..........");

            // IsAutoStart is passed through in the parameter array so the opened form can tell an
            // auto-start open from a user open.
            Browser.FormOpen(true, item.ModuleID, item.AssemblyName, OpenType.InBrowser, new object[] { IsAutoStart });

            Browser.SetStatusMessage(item.MenuName + " 화면을 열었습니다.");
        }

        private void calSchedule_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The label shows the date as yyyy-MM-dd. The hidden field, bound to SchDate, gets
            // yyyyMMdd for the query.
            this.lblScheduleDate.Text = e.Start.ToString("yyyy-MM-dd") + " 일정";

            this.hdnScheduleDate.Text = e.Start.ToString("yyyyMMdd");

            this.GetScheduleDate();
        }

        private void GetScheduleDate()
        {
            // On the first call, from Menu_Shown, no date has been picked, so today is used.
            if (this.hdnScheduleDate.Text == "")
            {
                this.lblScheduleDate.Text = DateTime.Now.ToString("yyyy-MM-dd") + " 일정";

                this.hdnScheduleDate.Text = DateTime.Now.ToString("yyyyMMdd");
            }

            if (this.hdnUserID.Text == "")
            {
                this.hdnUserID.Text = this.GetSessionInfo("UserID");
            }

            // The schedule panel is passed as both arguments. Its designer setting names
            // BP_UserSchedule_Q, and its bound fields are UserID, SchDate and Memo.
            this.ToolExecuteProcQuery("Q", this.panSchedule, this.panSchedule);
        }

        private void btnScheduleSave_Click(object sender, EventArgs e)
        {
            // An empty memo is not saved. Clearing a memo goes through the delete button instead.
            if (this.txtMemo.Text == "")
            {
                return;
            }

            this.ToolExecuteProcSave("S", null, this.panSchedule);
        }

        private void btnScheduleDel_Click(object sender, EventArgs e)
        {
            // The memo is cleared before the "D" call, so the panel's bound Memo field is already
            // empty when it is sent.
            this.txtMemo.Text = "";

            this.ToolExecuteProcSave("D", null, this.panSchedule);
        }

        private void grdNotice_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.ShowNotice();
        }

        /// <summary>
        /// Builds and shows a modal window for the grid's current notice, and disposes it after the
        /// dialog closes.
        /// </summary>
        private void ShowNotice()
        {
            Form mForm = new Form();
            mForm.AutoScroll = true;
            mForm.Text = "공지사항";
            mForm.FormBorderStyle = FormBorderStyle.Sizable;
            mForm.Width = 600;
            mForm.Height = 500;
            mForm.AutoSize = false;
            mForm.BackColor = Color.White;
            mForm.StartPosition = FormStartPosition.CenterParent;
            mForm.SetAutoScrollMargin(0, 20);
            mForm.KeyPreview = true;

            Label label = new Label();
            label.AutoSize = false;
            label.Size = new Size(45, 35);
            label.Font = new Font("맑은고딕", 14, FontStyle.Bold);
            label.Text = this.grdNotice.GetValue("Subject").ToString();
            mForm.Controls.Add(label);
            label.Dock = DockStyle.Top;
            label.BackColor = System.Drawing.ColorTranslator.FromHtml("#2bb3f3");
            label.ForeColor = Color.White;
            label.Padding = new Padding(3);

            Panel panel = new Panel();
            panel.Padding = new Padding(5);
            panel.Margin = new Padding(5);
            panel.Dock = DockStyle.Fill;

            WebBrowser bw = new WebBrowser();
            bw.Parent = panel;
            bw.Dock = DockStyle.Fill;

            // Navigating to about:blank gives the control a document that Write and Body can then
            // work on.
            bw.Navigate("about:blank");

            bw.Document.Write("<html>\r\n" +
                                        "<head>\r\n" +
                                        "<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>\r\n" +
                                        "</head>\r\n" +
                                        "<body style=\"font-family:맑은고딕; font-size:10pt; line-height:1.5em;\">\r\n" +
                                        "<p>\r\n" +
                                        "</p>\r\n" +
                                        "</body>\r\n</html>");

            // Plain-text notices go into InnerText, so any markup is shown literally. Other types
            // are HTML-decoded and set as InnerHtml.
            if (this.grdNotice.GetValue("Type").ToString() == "text")
            {
                bw.Document.Body.InnerText = this.grdNotice.GetValue("Body").ToString();
            }
            else
            {
                bw.Document.Body.InnerHtml = HttpUtility.HtmlDecode(this.grdNotice.GetValue("Body").ToString());
            }

            // The WebBrowser takes the focus, so Escape is caught here instead of on the form. The
            // handler is removed after ShowDialog returns.
            bw.PreviewKeyDown += Bw_PreviewKeyDown;

            mForm.Controls.Add(bw);

            bw.BringToFront();

            mForm.ShowDialog();

            bw.PreviewKeyDown -= Bw_PreviewKeyDown;

            mForm.Dispose();
        }

        private void Bw_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (sender is WebBrowser)
                {
                    (sender as WebBrowser).FindForm().Close();
                }
            }
        }

        private void btnNoticeRefresh_Click(object sender, EventArgs e)
        {
            this.getNotice();
        }

        /// <summary>
        /// Rebuilds the auto-start tree from the saved ID list. Only startup calls (IsStartup true)
        /// also open each form. Add and remove pass false, so they only refresh the list.
        /// </summary>
        private void LoadAutoStartMenu(bool IsStartup)
        {
            this.treAutoStartMenu.Nodes.Clear();

            if (AutoStartConfig.LoadConfigFile())
            {
                List<string> menuIDList = AutoStartConfig.GetMenuIDList();

                foreach (string MenuID in menuIDList)
                {

                    MenuInfo item = this.GetMenuInfo(this.treMenu.Nodes, MenuID);

                    // An ID that is no longer found in the loaded menu tree is removed from the
                    // saved config and skipped.
                    if (item == null)
                    {
                        AutoStartConfig.Remove(MenuID);
                        continue;
                    }

                    TreeNode node = new TreeNode(item.MenuName, 2, 2);
                    node.Name = item.MenuID;
                    node.Text = item.MenuName;
                    node.Tag = item;

                    this.treAutoStartMenu.Nodes.Add(node);

                    if (IsStartup)
                    {
                        // Selects each node before opening it. The open call passes true, so
                        // NodeMenuOpen would not require the selection anyway.
                        this.treAutoStartMenu.SelectedNode = node;
                        this.NodeMenuOpen(node, true);
                    }
                }
            }
        }

        /// <summary>
        /// Searches depth-first. Nodes with children are searched recursively, and a match there
        /// returns at once. Only childless nodes compare the MenuID in their Tag. A group that has
        /// children therefore never matches itself.
        /// </summary>
        private MenuInfo GetMenuInfo(TreeNodeCollection treeNodes, string MenuID)
        {
            MenuInfo resultItem = null;

            foreach (TreeNode node in treeNodes)
            {
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    resultItem = this.GetMenuInfo(node.Nodes, MenuID);
                    if (resultItem != null)
                    {
                        return resultItem;
                    }
                }
                else
                {
                    MenuInfo item = (MenuInfo)node.Tag;
                    if (item.MenuID == MenuID)
                    {
                        resultItem = item;
                    }
                }
            }

            return resultItem;
        }

        private void menuStripAutoStartMenuAdd_Click(object sender, EventArgs e)
        {
            if (this.treMenu.SelectedNode == null)
            {
                return;
            }

            // Any selected node can be added, including a group. A group with children is not
            // matched by GetMenuInfo, so the next reload drops it from the config again.
            string MenuID = this.treMenu.SelectedNode.Name;
            AutoStartConfig.Add(MenuID);

            this.LoadAutoStartMenu(false);
        }

        private void AutoStartMenuStripRemove_Click(object sender, EventArgs e)
        {
            if (this.treAutoStartMenu.SelectedNode == null)
            {
                return;
            }

            string MenuID = this.treAutoStartMenu.SelectedNode.Name;
            AutoStartConfig.Remove(MenuID);

            this.LoadAutoStartMenu(false);
        }

        private void treAutoStartMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on right-click, so it is selected here. That way
            // the context-menu remove acts on the clicked node.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.treAutoStartMenu.SelectedNode = e.Node;
            }
        }

        private void treMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selects the right-clicked node so the "add auto-start" menu item reads that node's
            // Name.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.treMenu.SelectedNode = e.Node;
            }
        }
    }
}
