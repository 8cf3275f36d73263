/*
 * Keeps the purchase rows in dt_rizbar in step with the sale rows edited in GridEX1. A sale row
 * points by row_index to a position in dt_rizbar, and tafazol_tedad and tafazol_vazn remember the
 * amount last applied, so each edit first undoes that amount and then applies the new one. Rows
 * with "auto" set are removed once both count and weight reach zero or null, and Re_Index then
 * recomputes row_index, because the delete shifts row positions.
 */
using System;
using Janus.Windows.GridEX;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using System.Windows.Forms;

namespace FruitBox
{
    public partial class Frm_Frush_Sardkhane : Form
    {
        /// <summary>
        /// For each link in dt_kala_to_kala, the first purchase row of the parent kala gives a
        /// position, and every grid row of the child kala gets it: a parent at position 2 sets
        /// their row_index to 2. Links without a parent row leave row_index unchanged.
        /// </summary>
        private void Re_Index()
        {
            foreach (DataRow row_kala_to_kala in dt_kala_to_kala.Rows)
            {
                DataRow[] parent_rows = dt_rizbar.Select("kala_id=" + row_kala_to_kala["parent_kala_id"]);
                if (parent_rows.Length > 0)
                {
                    int index = dt_rizbar.Rows.IndexOf(parent_rows[0]);
                    DataRow[] child_rows = ((DataTable)GridEX1.DataSource).Select("kala_ID=" + row_kala_to_kala["child_kala_id"]);
                    foreach (DataRow row in child_rows)
                        row["row_index"] = index;
                }
            }
        }
        /// <summary>
        /// Rows without "auto" are never deleted here; an auto row goes only when count and weight
        /// are both null or zero.
        /// </summary>
        private bool CheckForDeleteKharid(DataRow row)
        {
            if (row["auto"] is System.DBNull)
                return false;
            bool is_null_tedad = false, is_null_vazn = false;
            if (row["tedad"] is System.DBNull)
                is_null_tedad = true;
            else if (Convert.ToDecimal(row["tedad"]) == 0)
                is_null_tedad = true;
            if (row["vazn"] is System.DBNull)
                is_null_vazn = true;
            else if (Convert.ToDecimal(row["vazn"]) == 0)
                is_null_vazn = true;

            if (is_null_tedad && is_null_vazn)
            {
                DataTable dt = row.Table;
                row.Delete();
                // Changes are accepted before Re_Index so the row has left Rows and IndexOf sees
                // the shifted positions.
                dt.AcceptChanges();
                Re_Index();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// True when any auto purchase row holds this kala; dt_rizbar must not be null here.
        /// </summary>
        private bool Is_In_Kharid_auto(long kala_ID)
        {
            foreach (DataRow row in dt_rizbar.Rows)
            {
                if ((Convert.ToDecimal(row["kala_ID"]) == kala_ID) && (!(row["auto"] is System.DBNull)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Looks only at rows without "auto"; a null dt_rizbar gives false.
        /// </summary>
        private bool Is_In_Kharid(long kala_ID)
        {
            if (dt_rizbar == null)
                return false;
            foreach (DataRow row in dt_rizbar.Rows)
            {
                if (Convert.ToDecimal(row["kala_ID"]) == kala_ID && row["auto"] is System.DBNull)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// With row_index -1 nothing changes, tafazol included; with null row_index the current
        /// count is only recorded in tafazol_tedad.
        /// </summary>
        private void Subtract_from_kharid_tedad()
        {
            DataRowView drv = (DataRowView)GridEX1.CurrentRow.DataRow;
            if (drv["row_index"] is System.DBNull == false)
            {
                if (Convert.ToInt32(drv["row_index"]) == -1)
                    return;
                //حدف تغییرات قبلی
                if (drv["tafazol_tedad"] is System.DBNull == false)
                {
                    // An empty dt_rizbar stops here before any row is indexed.
                    if (dt_rizbar.Rows.Count == 0)
                        return;
                    // Adds the previously applied count back to the indexed row; a null count
                    // there stays null.
                    if (dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"] is System.DBNull == false)
                        dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"]) + Convert.ToDecimal(drv["tafazol_tedad"]);
                }
                //پیاده سازی ظغییرات
                if (GridEX1.CurrentRow.Cells["tedad"].Value is System.DBNull == false)
                {
                    if (dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"] is System.DBNull == false)
                    {//خرید از قبل وجود داره و فاکتور نیست
                        // Worked case: indexed count 100, old tafazol 10, new count 15: the undo
                        // gives 110 and this gives 95.
                        dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["tedad"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                        // The first purchase row of the same kala swaps the old amount for the
                        // new: 10 - 10 + 15 = 15.
                        DataRow[] foundRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                        if (foundRows.Length > 0)
                        {
                            if (drv["tafazol_tedad"] is System.DBNull == false)
                                foundRows[0]["tedad"] = Convert.ToDecimal(foundRows[0]["tedad"]) - Convert.ToDecimal(drv["tafazol_tedad"]);
                            foundRows[0]["tedad"] = Convert.ToDecimal(foundRows[0]["tedad"]) + Convert.ToDecimal(GridEX1.CurrentRow.Cells["tedad"].Value);
                        }
                        // The new count becomes the amount to undo on the next edit.
                        drv["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                    }
                    else
                    {//خرید فاکتوری وجود هنوز نداره
                        drv["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                    }
                }
                else
                {
                    // A cleared count only takes the old amount off the kala's purchase row, which
                    // may then be deleted; the indexed row keeps the amount the undo step gave
                    // back.
                    DataRow[] foundRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                    if (foundRows.Length > 0)
                    {
                        if (drv["tafazol_tedad"] is System.DBNull == false)
                        {
                            foundRows[0]["tedad"] = Convert.ToDecimal(foundRows[0]["tedad"]) - Convert.ToDecimal(drv["tafazol_tedad"]);
                            CheckForDeleteKharid(foundRows[0]);
                        }
                    }
                    // Zero rather than null, so the next edit's undo adds nothing.
                    drv["tafazol_tedad"] = 0;
                }
            }
            else
            {
                // Rows not linked to a purchase only record the count.
                drv["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
            }
        }
        /// <summary>
        /// The weight version of the count method, using vazn_ba_zarf; an empty dt_rizbar only
        /// skips the undo rather than returning.
        /// </summary>
        private void Subtract_from_kharid_vazn()
        {
            DataRowView drv = (DataRowView)GridEX1.CurrentRow.DataRow;
            if (drv["row_index"] is System.DBNull == false)
            {
                if (Convert.ToInt32(drv["row_index"]) == -1)
                    return;

                //حدف تغییرات قبلی
                if (drv["tafazol_vazn"] is System.DBNull == false)
                {
                    if (dt_rizbar.Rows.Count > 0)
                        if (dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"] is System.DBNull == false)
                            dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"]) + Convert.ToDecimal(drv["tafazol_vazn"]);
                }
                //پیاده سازی ظغییرات
                if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value is System.DBNull == false)
                {
                    // The indexed row's weight is reduced only when it is not null, while the
                    // kala's row below is adjusted either way.
                    if (dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"] is System.DBNull == false)
                        dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"] = Convert.ToDecimal(dt_rizbar.Rows[Convert.ToInt32(drv["row_index"])]["vazn"]) - Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                    DataRow[] foundRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                    if (foundRows.Length > 0)
                    {
                        if (drv["tafazol_vazn"] is System.DBNull == false)
                            foundRows[0]["vazn"] = Convert.ToDecimal(foundRows[0]["vazn"]) - Convert.ToDecimal(drv["tafazol_vazn"]);
                        foundRows[0]["vazn"] = Convert.ToDecimal(foundRows[0]["vazn"]) + Convert.ToDecimal(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                    }
                    drv["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
                }
                else
                {
                    DataRow[] foundRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                    if (foundRows.Length > 0)
                    {
                        if (drv["tafazol_vazn"] is System.DBNull == false)
                        {
                            foundRows[0]["vazn"] = Convert.ToDecimal(foundRows[0]["vazn"]) - Convert.ToDecimal(drv["tafazol_vazn"]);
                            CheckForDeleteKharid(foundRows[0]);
                        }
                    }
                    drv["tafazol_vazn"] = 0;
                }
            }
            else
            {
                drv["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
            }
        }
    }
}
