/*
 * Base popup form that copies values between caller-supplied targets held in alCons and the
 * popup's own condition controls and result grid. Callers fill alCons before use. SetCondition
 * copies each target's EditValue into the popup control whose BindingField equals the target's
 * BindingPopupField, searching nested containers. SetResult copies the grid's current-row cells
 * back to the targets by matching column DataPropertyName to BindingPopupField.
 */
using Rallelix.Framework.Controls;
using Rallelix.Framework.Library;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallelix.Framework.Forms
{
    public class PopupBaseForm : FrameForm
    {
        /// <summary>
        /// Targets to read conditions from and write results to, each an IDevControl or IDevCell.
        /// </summary>
        private ArrayList _alCons = null;
        private PopupInfo _PopInfo = null;
        private IContainer components = null;

        public PopupBaseForm()
        {
            InitializeComponent();
        }

        #region Prop 宣告

        /// <summary>
        /// 設定Popup視窗開啟後，接收回傳值的物件集合
        /// </summary>
        public ArrayList alCons
        {
            get { return _alCons; }
            set { _alCons = value; }
        }

        /// <summary>
        /// 取得此Popup視窗的現狀資訊
        /// </summary>
        public PopupInfo PopInfo
        {
            get { return _PopInfo; }
            set { _PopInfo = value; }
        }
        #endregion Prop 宣告

        #region 事件

        /// <summary>
        /// 設定Popup之條件值
        /// </summary>
        public void SetCondition(PanelDev panCondition)
        {
            foreach (Control ctl in panCondition.Controls)
                SetConditionPerControl(ctl);
        }

        /// <summary>
        /// 設定Popup之條件值
        /// </summary>
        void SetConditionPerControl(Control Con)
        {
            IDevControl Ictl = Con as IDevControl;

            // Plain containers are searched through their children, but the children of an
            // IDevControl are not visited.
            if (Ictl == null)
            {
                if (Con.HasChildren)
                    foreach (Control ctl in Con.Controls)
                        SetConditionPerControl(ctl);
            }
            else
            {
                foreach (IDevControl con in alCons)
                {
                    // Only the first target with a matching field is used, so later targets with
                    // the same BindingPopupField are ignored.
                    if (Ictl.BindingField == con.BindingPopupField)
                    {
                        Ictl.EditValue = con.EditValue;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 設定Popup結果值
        /// </summary>
        public void SetResult(DataGridViewDev Grid)
        {
            // With no targets or no selected row, nothing is written and the targets keep their
            // values.
            if (alCons == null || alCons.Count == 0)
                return;

            if (Grid.CurrentRow == null)
                return;

            // The first element alone decides whether all targets are treated as controls or as
            // grid cells.
            if (alCons[0] is IDevControl)
                SetResultForControl(Grid);

            if (alCons[0] is IDevCell)
                SetResultForGrid(Grid);
        }

        /// <summary>
        /// 設定Popup結果值
        /// </summary>
        void SetResultForControl(DataGridViewDev Grid)
        {
            foreach (IDevControl con in alCons)
            {
                foreach (DataGridViewColumn col in Grid.Columns)
                {
                    // There is no break here, so if two columns share a DataPropertyName, the
                    // later column's value is the one kept.
                    if (col.DataPropertyName == con.BindingPopupField)
                        con.EditValue = Grid.CurrentRow.Cells[col.Index].Value;
                }
            }
        }

        /// <summary>
        /// 設定Popup結果值
        /// </summary>
        void SetResultForGrid(DataGridViewDev Grid)
        {
            foreach (IDevCell con in alCons)
            {
                foreach (DataGridViewColumn col in Grid.Columns)
                {
                    if (col.DataPropertyName == con.BindingPopupField)
                        con.EditValue = Grid.CurrentRow.Cells[col.Index].Value;
                }
            }
        }
        #endregion 事件

        #region 系統產出

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopupBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(442, 466);
            this.Name = "PopupBaseForm";
            this.Text = "PopupBaseForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
