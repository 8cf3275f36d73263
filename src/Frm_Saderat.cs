/*
 * Keeps a grid of sale lines in step with the purchase table dt_rizbar while the user picks goods
 * and enters amounts. Kala_select opens the goods picker for the current line. Depending on where
 * the chosen goods stands in dt_rizbar, it links the goods to a parent, inserts an auto row right
 * after that parent, and moves the line's quantity and weight between the parent, the auto row and
 * the row of the goods chosen before. Add_Auto_Kala inserts such an auto row with zero amounts and
 * moves no amount. Calc derives vazn_kol for the current line, and GetSum writes a column total
 * into the grid's total row. Every insertion into dt_rizbar is followed by Re_Index, and the
 * line's row_index is then set to the parent's index.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Janus.Windows.GridEX;

namespace FruitBox
{
    public partial class Frm_Saderat : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the goods picker for the current line. When the user confirms while the Kala_Name
        /// column is being edited, it writes the chosen ID into Kala_ID and preKala_ID and then
        /// rebalances dt_rizbar. After such a confirmed pick, the only exit that leaves the grid
        /// column unchanged is a cancelled parent picker; every other path ends with GridEX1.Col +=
        /// 1.
        /// </summary>
        private void Kala_select()
        {
            // Stays null when the line had no goods before, which skips every give-back step
            // below.
            int? Kala_id = null;
            frm.CanEdit = true;

            string SQL = "SELECT     Kala.ID, Kala.Name  FROM      Kala ";

            // The cast unboxes, so preKala_ID must hold a boxed int. It is read before the picker
            // writes the new ID into the same cell, so the previous goods is still known later.
            if (GridEX1.CurrentRow.Cells["prekala_id"].Value != DBNull.Value) Kala_id = (int?)GridEX1.CurrentRow.Cells["prekala_id"].Value;

            frm.Edit_Frm = My.MyProject.Forms.Frm_Enteghal;

            // Nothing in the grid or in dt_rizbar changes unless the picker closes with OK.
            if (frm.ShowDialog(SQL, My.MyProject.Forms.Frm_Enteghal, 0) == System.Windows.Forms.DialogResult.OK)
            {
                // A pick made while another column is current, or while no edit box is open, is
                // dropped and the column does not move.
                if (GridEX1.Col == GridEX1.RootTable.Columns["Kala_Name"].Position && GridEX1.EditTextBox != null)
                {
                    GridEX1.EditTextBox.Text = Convert.ToString(frm.SelectedRow["Name"]);
                    GridEX1.GetRow().Cells["Kala_ID"].Value = frm.SelectedRow["ID"];
                    GridEX1.GetRow().Cells["preKala_ID"].Value = frm.SelectedRow["ID"];

                    // With no purchase rows there is nothing to rebalance, so the pick only moves
                    // the cursor on.
                    if (dt_rizbar.Rows.Count == 0)
                    {
                        GridEX1.Col += 1;
                        return;
                    }

                    if (Kala_id != null)
                    {
                        // Picking the same goods again leaves dt_rizbar as it is. The int? and the
                        // long compare by value, so 7 equals 7L.
                        if (Kala_id == Convert.ToInt64(frm.SelectedRow["ID"]))
                        {
                            GridEX1.Col += 1;
                            return;
                        }
                    }

                    // Three cases follow. In the first, Is_In_Kharid rejects the chosen goods and
                    // it has no parent row, so the user is asked for one. In the second, it is
                    // rejected but a parent row exists. In the third, Is_In_Kharid accepts it.
                    if (!Is_In_Kharid(Convert.ToInt64(frm.SelectedRow["ID"])))
                    {
                        // A result of -1 means no parent row is located for the chosen goods, so
                        // the user picks one from the rows of dt_rizbar itself.
                        if (Get_Parent_Kala_Index_IN_Kharid(Convert.ToInt64(frm.SelectedRow["ID"])) == -1)
                        {
                            Frm_Select_Kala_To_Kala Selected_Frm = new Frm_Select_Kala_To_Kala();
                            Selected_Frm.Dt_Kharid = dt_rizbar;
                            // Binding vazn_ba_zarf to the vazn field lets the picker grid show the
                            // purchase weight in that column.
                            Selected_Frm.GridEX1.RootTable.Columns["vazn_ba_zarf"].DataMember = "vazn";

                            if (Selected_Frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // With ID at -1 the link is kept only in dt_kala_to_kala and is
                                // not passed to kala_to_kala.Insert. Furush_ID below still takes
                                // ID in both cases.
                                if (ID != -1)
                                {
                                    kala_to_kala.Insert(ID, Convert.ToInt64(Selected_Frm.Selected_Row.Cells["Kala_ID"].Value), Convert.ToInt64(frm.SelectedRow["ID"]));
                                }

                                DataRow newrow = dt_kala_to_kala.NewRow();

                                newrow["Furush_ID"] = ID;
                                newrow["child_kala_id"] = frm.SelectedRow["ID"];
                                newrow["Parent_kala_id"] = Selected_Frm.Selected_Row.Cells["Kala_ID"].Value;

                                dt_kala_to_kala.Rows.Add(newrow);

                                // The auto row is filled here but inserted only after the previous
                                // goods has been settled.
                                DataRow newKharid_Row = dt_rizbar.NewRow();

                                newKharid_Row["kala_id"] = frm.SelectedRow["id"];
                                newKharid_Row["kala_name"] = frm.SelectedRow["name"];

                                newKharid_Row["auto"] = true;

                                if (Kala_id != null)
                                {
                                    // The line's amounts that were charged to the previous goods
                                    // go back to that goods' parent and come off its auto purchase
                                    // row, as in the branch below. A previous goods bought
                                    // directly has no parent and was never charged, so it is left
                                    // as it is.
                                    int parent_row_index = Get_Parent_Kala_Index_IN_Kharid(Kala_id.Value);
                                    DataRow[] parent_rows = dt_rizbar.Select("kala_id=" + Kala_id);
                                    if (parent_row_index != -1 && parent_rows.Length > 0)
                                    {
                                        // tedadan
                                        if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value)
                                        {
                                            // A previous row with an empty count is not tracked,
                                            // so neither side changes. Example: parent 7, previous
                                            // row 3, line count 3 gives parent 10 and previous row
                                            // 0.
                                            if (parent_rows[0]["tedad"] != DBNull.Value)
                                            {
                                                dt_rizbar.Rows[parent_row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["tedad"]) + Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                                                parent_rows[0]["tedad"] = Convert.ToDecimal(parent_rows[0]["tedad"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                                            }
                                        }

                                        if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value)
                                        {
                                            // vaznan
                                            if (parent_rows[0]["vazn"] != DBNull.Value)
                                            {
                                                dt_rizbar.Rows[parent_row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["vazn"]) + Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                                                parent_rows[0]["vazn"] = Convert.ToDecimal(parent_rows[0]["vazn"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                                            }
                                        }

                                        // Called after both amounts have come off. Its effect on
                                        // row positions is why the new parent's index is looked up
                                        // only afterwards.
                                        CheckForDeleteKharid(parent_rows[0]);
                                    }
                                }

                                // This runs after the link row was added to dt_kala_to_kala, so
                                // the lookup can find the parent that was just chosen, and after
                                // an emptied auto row of the previous goods was deleted.
                                int row_index = Get_Parent_Kala_Index_IN_Kharid(Convert.ToInt64(frm.SelectedRow["ID"]));

                                // An empty count or weight starts the auto row at 0 rather than
                                // DBNull, so later Convert.ToDecimal calls on this row do not meet
                                // DBNull.
                                if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value)
                                {
                                    newKharid_Row["tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                                }
                                else
                                {
                                    newKharid_Row["tedad"] = 0;
                                }
                                if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value)
                                {
                                    newKharid_Row["vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
                                }
                                else
                                {
                                    newKharid_Row["vazn"] = 0;
                                }

                                // Placing the auto row right after its parent keeps the parent at
                                // row_index. Example: with the parent at 4, the auto row goes to
                                // 5.
                                dt_rizbar.Rows.InsertAt(newKharid_Row, row_index + 1);
                                // Re_Index runs right after the insertion and before this line's
                                // row_index is written.
                                Re_Index();
                                ((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] = row_index;
                                if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value) dt_rizbar.Rows[row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[row_index]["tedad"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                                if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value) dt_rizbar.Rows[row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[row_index]["vazn"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);

                                // Runs once every count in dt_rizbar is final for this case. This
                                // path does not call the two Subtract_from_kharid methods.
                                SyncTedad();
                                Selected_Frm.Dispose();
                            }
                            else
                            {
                                // Cancelling the parent picker undoes the pick. The cell is
                                // cleared, and preKala_ID gets the previous ID back, so a later
                                // pick can still give that goods its amounts. The column stays
                                // where it is.
                                GridEX1.EditTextBox.Text = string.Empty;
                                GridEX1.GetRow().Cells["Kala_ID"].Value = DBNull.Value;
                                GridEX1.GetRow().Cells["preKala_ID"].Value = Kala_id == null ? (object)DBNull.Value : Kala_id.Value;
                                Selected_Frm.Dispose();
                                return;
                            }
                        }
                        else
                        {
                            // این کالا قبلا اضافه نشده به صورت دستی اضافه کردیم
                            if (!Is_In_Kharid_auto(Convert.ToInt64(frm.SelectedRow["ID"])))
                            {
                                // No auto row exists yet for the chosen goods, so one is built
                                // from the line's amounts, with 0 for any that are empty.
                                DataRow Kharid = dt_rizbar.NewRow();

                                Kharid["kala_id"] = frm.SelectedRow["id"];
                                Kharid["kala_name"] = frm.SelectedRow["name"];

                                Kharid["auto"] = true;

                                if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value)
                                {
                                    Kharid["tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                                }
                                else
                                {
                                    Kharid["tedad"] = 0;
                                }
                                if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value)
                                {
                                    Kharid["vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
                                }
                                else
                                {
                                    Kharid["vazn"] = 0;
                                }

                                // Unlike the branch above, the previous goods is settled with the
                                // line's tafazol_tedad and tafazol_vazn rather than its count and
                                // weight. The parent's values are added without a DBNull check, so
                                // they must be set.
                                if (Kala_id != null)
                                {
                                    int parent_row_index = Get_Parent_Kala_Index_IN_Kharid(Kala_id.Value);
                                    if (parent_row_index != -1)
                                    {
                                        if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                        {
                                            dt_rizbar.Rows[parent_row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["tedad"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                        }

                                        if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                        {
                                            dt_rizbar.Rows[parent_row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["vazn"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                        }

                                        // Get_rows
                                        DataRow[] Parent_Rows = dt_rizbar.Select("kala_id=" + Kala_id);
                                        // Only the first row with the previous kala_id, in table
                                        // order, is charged back.
                                        if (Parent_Rows.Length > 0)
                                        {
                                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                            {
                                                Parent_Rows[0]["tedad"] = Convert.ToDecimal(Parent_Rows[0]["tedad"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                            }

                                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                            {
                                                Parent_Rows[0]["vazn"] = Convert.ToDecimal(Parent_Rows[0]["vazn"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                            }

                                            CheckForDeleteKharid(Parent_Rows[0]);
                                        }
                                    }
                                }

                                // The parent is looked up after an emptied auto row of the
                                // previous goods was deleted above. Insertion comes before the
                                // subtraction below. Inserting after row_index does not shift the
                                // parent, so dt_rizbar.Rows[row_index] is still the parent row.
                                int row_index = Get_Parent_Kala_Index_IN_Kharid(Convert.ToInt64(frm.SelectedRow["ID"]));
                                dt_rizbar.Rows.InsertAt(Kharid, row_index + 1);
                                Re_Index();
                                ((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] = row_index;

                                if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value)
                                {
                                    dt_rizbar.Rows[row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[row_index]["tedad"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                                }
                                if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value)
                                {
                                    dt_rizbar.Rows[row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[row_index]["vazn"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                                }
                            }
                            else
                            {
                                // The chosen goods already has an auto row, so nothing is
                                // inserted. Instead, the line's tafazol amounts move from the
                                // parent to that existing row.
                                if (Kala_id != null)
                                {
                                    int parent_row_index = Get_Parent_Kala_Index_IN_Kharid(Kala_id.Value);
                                    if (parent_row_index != -1)
                                    {
                                        if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                        {
                                            dt_rizbar.Rows[parent_row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["tedad"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                        }

                                        if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                        {
                                            dt_rizbar.Rows[parent_row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[parent_row_index]["vazn"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                        }

                                        // Get_rows
                                        DataRow[] Parent_Rows = dt_rizbar.Select("kala_id=" + Kala_id);
                                        if (Parent_Rows.Length > 0)
                                        {
                                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                            {
                                                Parent_Rows[0]["tedad"] = Convert.ToDecimal(Parent_Rows[0]["tedad"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                            }

                                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                            {
                                                Parent_Rows[0]["vazn"] = Convert.ToDecimal(Parent_Rows[0]["vazn"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                            }

                                            CheckForDeleteKharid(Parent_Rows[0]);
                                        }
                                    }
                                }

                                // No insertion happens here, so there is no Re_Index. The parent
                                // index is read after CheckForDeleteKharid may have shifted rows.
                                int Row_index = Get_Parent_Kala_Index_IN_Kharid(Convert.ToInt64(frm.SelectedRow["ID"]));
                                ((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] = Row_index;

                                // Example: tafazol_tedad 2, parent 8 and auto row 1 leave the
                                // parent at 6 and the auto row at 3.
                                if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                {
                                    dt_rizbar.Rows[Row_index]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[Row_index]["tedad"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                }

                                if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                {
                                    dt_rizbar.Rows[Row_index]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[Row_index]["vazn"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                }

                                // The filter matches the chosen ID. The first hit gets the amount,
                                // and the sum has no DBNull check on that row.
                                DataRow[] rows = dt_rizbar.Select("kala_id=" + frm.SelectedRow["ID"]);
                                if (rows.Length > 0)
                                {
                                    if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                    {
                                        rows[0]["tedad"] = Convert.ToDecimal(rows[0]["tedad"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                    }
                                    if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                    {
                                        rows[0]["vazn"] = Convert.ToDecimal(rows[0]["vazn"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                    }
                                }
                            }

                            // These three calls run after both sub-branches of the parent-found
                            // case, but not after the parent picker, which calls only SyncTedad.
                            Subtract_from_kharid_tedad();
                            Subtract_from_kharid_vazn();
                            SyncTedad();
                        }
                    }
                    else
                    {
                        // دیتاببل بدست دوردن ایندکس کالا های داخل خرید
                        if (((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] != DBNull.Value)
                        {
                            // Is_In_Kharid accepts the chosen goods, so the tafazol amounts the
                            // line had charged to the row at row_index are given back to that row.
                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                            {
                                // A row with an empty count gets nothing back.
                                if (dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["tedad"] != DBNull.Value)
                                {
                                    dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["tedad"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                }
                            }

                            if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                            {
                                // As with the quantity above, an empty weight is not tracked, and a
                                // weight that came down to 0 still gets the amount back.
                                if (dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["vazn"] != DBNull.Value)
                                {
                                    dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"])]["vazn"]) + Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                }
                            }

                            if (Kala_id != null)
                            {
                                // The same amounts come off the first row of the previous goods.
                                // Unlike the other branches, no parent index is checked before
                                // this.
                                DataRow[] Parent_Rows = dt_rizbar.Select("kala_id=" + Kala_id);
                                if (Parent_Rows.Length > 0)
                                {
                                    if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"] != DBNull.Value)
                                    {
                                        Parent_Rows[0]["tedad"] = Convert.ToDecimal(Parent_Rows[0]["tedad"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_tedad"]);
                                    }

                                    if (((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"] != DBNull.Value)
                                    {
                                        Parent_Rows[0]["vazn"] = Convert.ToDecimal(Parent_Rows[0]["vazn"]) - Convert.ToDecimal(((DataRowView)GridEX1.CurrentRow.DataRow)["tafazol_vazn"]);
                                    }

                                    int Row_index = Convert.ToInt32(((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"]);
                                    if (Row_index != -1)
                                    {
                                        CheckForDeleteKharid(Parent_Rows[0]);
                                    }
                                }
                            }

                            ((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] = DBNull.Value;
                            // Clearing row_index first means a later pick on this line, in this
                            // case, takes the else path below and moves nothing.
                            Subtract_from_kharid_tedad();
                            Subtract_from_kharid_vazn();
                            SyncTedad();
                        }
                        else
                        {
                            // With no row_index, nothing was charged to a parent, so only the
                            // shared recalculation runs.
                            Subtract_from_kharid_tedad();
                            Subtract_from_kharid_vazn();
                            SyncTedad();
                        }
                    }

                    // Reached by all three cases; only the cancelled parent picker returned before
                    // this.
                    GridEX1.Col += 1;
                }
            }
        }

        /// <summary>
        /// Inserts a zero-amount auto row for the current line's goods right after its parent in
        /// dt_rizbar, but only when neither Is_In_Kharid nor Is_In_Kharid_auto finds that goods.
        /// Unlike Kala_select, it moves no quantity or weight, so the parent's amounts stay as they
        /// are.
        /// </summary>
        private void Add_Auto_Kala()
        {
            // Nothing to do when there are no purchase rows or the line has no goods.
            if (dt_rizbar.Rows.Count == 0) return;

            if (GridEX1.CurrentRow.Cells["kala_ID"].Value == DBNull.Value) return;

            if (!Is_In_Kharid(Convert.ToInt64(GridEX1.CurrentRow.Cells["kala_id"].Value)))
            {
                if (!Is_In_Kharid_auto(Convert.ToInt64(GridEX1.CurrentRow.Cells["kala_ID"].Value)))
                {
                    DataRow Kharid = dt_rizbar.NewRow();

                    Kharid["kala_id"] = GridEX1.CurrentRow.Cells["kala_id"].Value;
                    Kharid["kala_name"] = GridEX1.CurrentRow.Cells["kala_Name"].Value;

                    // If the lookup returns -1, the row goes to position 0 and the line's
                    // row_index is stored as -1.
                    int row_index = Get_Parent_Kala_Index_IN_Kharid(Convert.ToInt64(GridEX1.CurrentRow.Cells["kala_ID"].Value));
                    Kharid["auto"] = true;
                    // Zero rather than DBNull, so later additions to this row can convert it.
                    Kharid["tedad"] = 0;
                    Kharid["vazn"] = 0;

                    dt_rizbar.Rows.InsertAt(Kharid, row_index + 1);
                    // Re_Index follows the insertion, as in Kala_select.
                    Re_Index();
                    ((DataRowView)GridEX1.CurrentRow.DataRow)["row_index"] = row_index;
                }
            }
        }

        /// <summary>
        /// Recomputes the total of column key over the grid's rows and writes it as text into the
        /// total row. Empty cells and the total row itself are skipped, so a column with no values
        /// gives a total of 0.
        /// </summary>
        private void GetSum(string key, bool GroupDigit = false)
        {
            decimal Total = 0;
            for (int i = 0; i <= GridEX1.RowCount - 1; i++)
            {
                if (GridEX1.GetRow(i).RowType == RowType.TotalRow) continue;
                if (GridEX1.GetRow(i).Cells[key].Value == DBNull.Value) continue;
                // Convert.ToDecimal accepts both numbers and numeric strings, so a vazn_kol that
                // Calc stored as text is summed too; strings are parsed with the current culture.
                Total += Convert.ToDecimal(GridEX1.GetRow(i).Cells[key].Value);
            }
            // Without grouping, the custom format with 28 optional places drops trailing zeros:
            // 12.50 shows as 12.5 and 1500 as 1500.
            if (!GroupDigit) GridEX1.GetTotalRow().Cells[key].Text = Total.ToString("0.############################");
            else
            {
                // With grouping, the total is shown with no decimal places and with the culture's
                // group separator, so 1234 shows as 1,234 under an English culture.
                GridEX1.GetTotalRow().Cells[key].Text = Strings.FormatNumber(Total, 0, TriState.False, TriState.False, TriState.True);
            }
        }

        /// <summary>
        /// Derives vazn_kol for the current row from vazn_ba_zarf, Tedad and Zarf, then refreshes
        /// the vazn_kol total. The casts below unbox, so any filled cell must hold a decimal.
        /// </summary>
        private void Calc()
        {
            // DBNull and null both count as empty.
            bool HasTedad = GridEX1.GetRow().Cells["Tedad"].Value != DBNull.Value && GridEX1.GetRow().Cells["Tedad"].Value != null;
            decimal? Tedad = null;
            decimal? Vazn = null, Zarf = null;
            if (HasTedad)
            {
                Tedad = (decimal?)GridEX1.GetRow().Cells["Tedad"].Value;
            }

            bool HasZarf = GridEX1.GetRow().Cells["Zarf"].Value != DBNull.Value && GridEX1.GetRow().Cells["Zarf"].Value != null;
            if (HasZarf)
            {
                Zarf = (decimal?)GridEX1.GetRow().Cells["Zarf"].Value;
            }

            bool HasVazn = GridEX1.GetRow().Cells["vazn_ba_zarf"].Value != DBNull.Value && GridEX1.GetRow().Cells["vazn_ba_zarf"].Value != null;
            if (HasVazn)
            {
                Vazn = (decimal?)GridEX1.GetRow().Cells["vazn_ba_zarf"].Value;
            }

            // Tedad * Zarf is taken off the weight only when all three values are present.
            // Example: Vazn 105, Tedad 10 and Zarf 0.5 give 105 - 5 = 100.
            if (Vazn != null && Tedad != null && Zarf != null)
            {
                // When Tedad * Zarf reaches the whole weight, Zarf is cleared and vazn_kol keeps
                // the full weight. Example: Vazn 4, Tedad 10 and Zarf 0.5 give 5 >= 4, so vazn_kol
                // is 4 and the zarf total is redone.
                if ((Zarf * Tedad) >= Vazn)
                {
                    GridEX1.CurrentRow.Cells["Zarf"].Value = DBNull.Value;
                    GridEX1.CurrentRow.Cells["vazn_kol"].Value = Vazn;
                    GetSum("zarf");
                }
                else
                {
                    // This case stores a trimmed string rather than a decimal, so 100.0 is stored
                    // as "100".
                    GridEX1.CurrentRow.Cells["vazn_kol"].Value = (Vazn - (Tedad * Zarf)).Value.ToString("0.############################");
                }
            }
            // The locals are not re-read, so clearing the Zarf cell above does not make this fire.
            // If Tedad or Zarf is missing, vazn_kol is the weight as entered. With no weight,
            // vazn_kol is left as it was.
            if (Tedad == null || Zarf == null)
            {
                if (Vazn != null) GridEX1.CurrentRow.Cells["vazn_kol"].Value = Vazn;
            }
            // The vazn_kol total is redone on every call, whichever case ran.
            GetSum("vazn_kol");
        }
    }
}
