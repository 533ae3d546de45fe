/*
 * Finds free trunk card numbers, detects duplicate card numbers across slots, switches grid
 * tooltips and releases form components. Both trunk card helpers query the same dtermSLT.PKG table
 * through its TrunkCardNo column, so they agree on what counts as "in use". ToolTip_Display drives
 * toolTip1 and three grids together.
 */
namespace MAT.Application
{
    using System.Windows.Forms;
    using System;
    using System.Data;
    using MAT.CustomControl;
    using System.Data.Common;
    using MAT.Application.Properties;
    using MAT.Interface;

    public partial class QuickSetupPlugin : MATPluginForm, IPlugin, IParentEvent
    {
        #region Function


        /// <summary>
        /// Returns the lowest number from zero up that no row holds in TrunkCardNo. For example,
        /// with "000" and "001" taken, the loop stops at i=2 and returns "002". If every number
        /// below MAX_TRK_CARD_NO is taken, the default "000" comes back even though it is in use.
        /// </summary>
        private string Get_TrunkCardNo()
        {
            string returnstr = "000";
            string SearchTXT;
            for (Int32 i = 0; i < MAX_TRK_CARD_NO; i++)
            {
                // "d3" pads to three digits (7 becomes "007") so the value matches the stored text
                // exactly.
                string strTempi = i.ToString("d3");
                SearchTXT = string.Format("TrunkCardNo='{0}'", strTempi);
                DataRow[] DR_Trunkrow = dtermSLT.PKG.Select(SearchTXT);

                if (DR_Trunkrow.Length == 0)
                {
                    returnstr = strTempi;
                    break;
                }
            }
            return returnstr;
        }

        /// <summary>
        /// Rows in the given slot are excluded, so a card's own row never counts as a duplicate. An
        /// empty number skips the search and returns false, while null is searched as an empty
        /// value.
        /// </summary>
        private Boolean chk_TrunkCardNo_Repetition(string TrunkCardNo, string slot)
        {
            Boolean returnVal = false;
            if (TrunkCardNo != "")
            {
                // Doubling single quotes keeps a value such as O'1 from ending the filter string
                // early.
                string SearchTXT = string.Format("TrunkCardNo='{0}' and SlotNo <>'{1}'",
                                                 (TrunkCardNo ?? "").Replace("'", "''"),
                                                 (slot ?? "").Replace("'", "''"));
                DataRow[] DR_Trunkrow = dtermSLT.PKG.Select(SearchTXT);

                if (DR_Trunkrow.Length > 0)
                {
                    returnVal = true;
                }
            }
            return returnVal;
        }


        private void ToolTip_Display(Boolean ACT)
        {
            // The grid switches and the column texts below follow this one flag, so tooltips stay
            // consistent across the form.
            toolTip1.Active = ACT;

            dataGridView_Dtation_ZoomIn_1.ShowCellToolTips = ACT;
            dataGridView_DtermIP_1.ShowCellToolTips = ACT;
            dataGridView_Trunk_ZoomIn_1.ShowCellToolTips = ACT;
            if (ACT)
            {
                // The '\n' puts the two resource texts on separate tooltip lines.
                dataGridView_Dtation_ZoomIn_1.Columns["SSTN"].ToolTipText = Resources.T0003 + '\n' +
                                                                            Resources.T0001;
                dataGridView_Dtation_ZoomIn_1.Columns["SNameDisplay"].ToolTipText = Resources.T0001;

                dataGridView_DtermIP_1.Columns["ISTN"].ToolTipText = Resources.T0003 + '\n' +
                                                                     Resources.T0001;
                dataGridView_DtermIP_1.Columns["INameDisplay"].ToolTipText = Resources.T0001;

                dataGridView_Trunk_ZoomIn_1.Columns["TTrunk"].ToolTipText = Resources.T0010 + '\n' +
                                                                            Resources.T0001;
            }
            else
            {
                dataGridView_Dtation_ZoomIn_1.Columns["SSTN"].ToolTipText = "";
                dataGridView_Dtation_ZoomIn_1.Columns["SNameDisplay"].ToolTipText = "";

                dataGridView_DtermIP_1.Columns["ISTN"].ToolTipText = "";
                dataGridView_DtermIP_1.Columns["INameDisplay"].ToolTipText = "";

                dataGridView_Trunk_ZoomIn_1.Columns["TTrunk"].ToolTipText = "";
            }


        }

        #endregion

        protected override void Dispose(Boolean disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
