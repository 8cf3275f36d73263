/*
 * Keeps the rows of dt_rizbar in step with edits in the GridEX1 grid. Each grid row points through
 * its row_index column to a parent position in dt_rizbar, and keeps in tafazol_tedad and
 * tafazol_vazn the amount it last took from that parent. Grid edits return that old amount to the
 * parent, take the new one from it, and move the difference onto the dt_rizbar row of the grid
 * row's own kala_id. A row with a non-null auto value is deleted once its count and weight are
 * both null or zero. Re_Index then rewrites the grid's row_index values, because positions in
 * dt_rizbar shift.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace FruitBox
{
    public partial class Frm_Saderat : System.Windows.Forms.Form
    {
        /// <summary>
        /// Undoes one transfer by taking tedad and vazn off the dt_rizbar row of kala_id and giving
        /// them back to the row at row_index. row_index is passed by ref because deleting an
        /// emptied auto row shifts positions, so the caller's index is replaced with the parent's
        /// current position. Example: the child row has tedad 6 and tedad is 4, so the child row
        /// drops to 2 and the row at row_index gains 4.
        /// </summary>
        private void RollBackTedadVazn(int? kala_id, ref int? row_index, decimal? tedad, decimal? vazn)
        {
            // Nothing is undone when either the item or the target position is unknown.
            if (kala_id == null)
                return;
            
            if (row_index == null )
                return;

            DataRow[] result_kala_to_kala;
            int parent_kala_id;
            // The filter is built by appending the id, and only the first matching row is used.
            var result_rizbar = dt_rizbar.Select("kala_id=" + kala_id);

            if (result_rizbar.Length > 0 )
            {
                if ( tedad != null )
                {
                    result_rizbar[0]["tedad"] = Operators.SubtractObject(result_rizbar[0]["tedad"], tedad);
                }

                if (vazn != null)
                {
                    result_rizbar[0]["vazn"] = Operators.SubtractObject(result_rizbar[0]["vazn"], vazn);
                }


                // If the child was an auto row that is now empty, it has already been deleted and
                // removed from the table. The parent is therefore found again through
                // dt_kala_to_kala and its position is looked up afresh.
                if (CheckForDeleteKharid(result_rizbar[0]))
                {
                    result_kala_to_kala = dt_kala_to_kala.Select("child_kala_id=" + kala_id);
                    if (result_kala_to_kala.Length > 0)
                    {
                        parent_kala_id = (Conversions.ToInteger(result_kala_to_kala[0]["parent_kala_id"]));
                        var result_kharid_parent = dt_rizbar.Select("kala_ID=" + parent_kala_id);

                        if (result_kharid_parent.Length > 0)
                        {
                            row_index = dt_rizbar.Rows.IndexOf(result_kharid_parent[0]);
                        }
                    }
                }


            }
         
            
            
            // This also runs when no dt_rizbar row matched kala_id, so the amount is still
            // credited to the row at row_index.
            if (tedad != null)
            {
                DataRow row = dt_rizbar.Rows[(int) row_index];
                row["tedad"] = Operators.AddObject(row["tedad"], tedad);
            }

            // An empty (null) weight on the target row means weight is not tracked for it, so the
            // weight is only added back when the row has a weight, even one that came down to 0.
            if (!(dt_rizbar.Rows[(int)row_index]["vazn"] == DBNull.Value))
            {
                if (vazn != null)
                {
                    DataRow row = dt_rizbar.Rows[(int) row_index];
                    row["vazn"] = Operators.AddObject(row["vazn"], vazn);
                }    
            }
            


        
            // SyncTedad is called once, after both the count and the weight have been adjusted.
            SyncTedad();


        }

        /// <summary>
        /// For each parent-child mapping whose parent still has a row in dt_rizbar, points every
        /// grid row of the child item at that parent's current position. Mappings whose parent row
        /// is gone leave their grid rows unchanged. This is needed after a delete with
        /// AcceptChanges, because the later rows each move up one place.
        /// </summary>
        private void Re_Index()
        {
            foreach (DataRow row_ktk in dt_kala_to_kala.Rows)
            {
                var row_kharids = dt_rizbar.Select("kala_id="+row_ktk["parent_kala_id"]);
              
                if (row_kharids.Length > 0)
                {
                    var parent_row_index = dt_rizbar.Rows.IndexOf(row_kharids[0]);
                    // Writes go straight to the grid's DataSource table, so all grid rows of the
                    // child item are updated, not only the current one.
                    var child_rows =
                        ((DataTable) GridEX1.DataSource).Select("kala_ID=" + row_ktk["child_kala_id"]);
                    foreach (var child_row in child_rows)
                    {
                        child_row["row_index"] = parent_row_index;
                    }
                }
               
            }
        }
        /// <summary>
        /// Deletes a row with a non-null auto value once its count and weight are both null or
        /// zero, and returns whether it did. A row whose auto is null is always kept and gives
        /// false. Example: tedad 0 and vazn null means the row is deleted; tedad 0 and vazn 2 means
        /// it is kept.
        /// </summary>
        private bool CheckForDeleteKharid(DataRow row)
        {
            if (row["auto"] == DBNull.Value)
                return false;
            bool tedad_0;
            bool vazn_0;
            tedad_0 = false;
            vazn_0 = false;

            if (row["tedad"] == DBNull.Value)
            {
                tedad_0 = true;
            }
            else
            {
                // The comparison is numeric under VB operator rules, so a zero of any numeric type
                // counts as zero.
                if (Operators.ConditionalCompareObjectEqual(row["tedad"], 0, false))
                {
                    tedad_0 = true;
                }
            }


            if (row["vazn"] == DBNull.Value)
                vazn_0 = true;
            else
            {
                if (Operators.ConditionalCompareObjectEqual(row["vazn"], 0, false))
                {
                    vazn_0 = true;
                }
            }


            if (tedad_0 && vazn_0)
            {
                var tbl = row.Table;
                row.Delete();
                // AcceptChanges drops the deleted row from Rows at once, so indexes shift
                // immediately and Re_Index must run before any row_index is used again.
                tbl.AcceptChanges();
                Re_Index();

                return true;
            }

            return false;
        }

        /// <summary>
        /// True when dt_rizbar has a row for kala_ID whose auto value is not null.
        /// </summary>
        private bool Is_In_Kharid_auto(long kala_ID)
        {

            foreach (DataRow row in dt_rizbar.Rows)
            {
                if (Operators.ConditionalCompareObjectEqual(row["kala_ID"], kala_ID, false) &&
                    !(row["auto"] == DBNull.Value))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The opposite test: it matches only rows whose auto is null. A missing table counts as no
        /// match.
        /// </summary>
        private bool Is_In_Kharid(long kala_ID)
        {
            if (dt_rizbar == null)
                return false;

            foreach (DataRow row in dt_rizbar.Rows)
            {
                if (Operators.ConditionalCompareObjectEqual(row["kala_ID"], kala_ID, false) &&
                    (row["auto"] == DBNull.Value)) //auto=null
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the current grid row's tedad edit. The previously applied amount goes back to
        /// the parent at row_index, the new amount is taken from it, and the difference moves onto
        /// the row of the grid row's own kala_id. Example: parent 100, tafazol 10, new tedad 15
        /// gives a parent of 100+10-15 = 95, a child row that gains 5, and tafazol 15.
        /// </summary>
        void Subtract_from_kharid_tedad()
        {
            var row = (DataRowView) GridEX1.CurrentRow.DataRow;


            // A grid row with no row_index is not linked to a parent, so its value is only
            // recorded. A row_index of -1 leaves everything unchanged.
            if (!(row["row_index"] == DBNull.Value))
            {
                if (Operators.ConditionalCompareObjectEqual(row["row_index"], -1, false))
                    return;

                if (!(row["tafazol_tedad"] == DBNull.Value))
                {
                
                    // Returns before indexing an empty dt_rizbar.
                    if(dt_rizbar.Rows.Count ==0 )
                        return;
                    if (!(dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"] == DBNull.Value))
                    {
                        dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"] = Operators.AddObject(
                            dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"], row["tafazol_tedad"]);
                    }
                }

                if (!(GridEX1.CurrentRow.Cells["tedad"].Value == DBNull.Value))
                {

                    // A null parent count is left untouched, and only tafazol_tedad is recorded;
                    // in that case the child row is not adjusted either.
                    if (!(dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"] == DBNull.Value))
                    {
                        dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"] = Operators.SubtractObject(
                            dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["tedad"],
                            GridEX1.CurrentRow.Cells["tedad"].Value);
                        // This is the grid row's own dt_rizbar row. Its earlier share is removed
                        // before the new value is added.
                        var result_row = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                        if (result_row.Length > 0)
                        {

                            if (!(row["tafazol_tedad"] == DBNull.Value))
                            {
                                result_row[0]["tedad"] = Operators.SubtractObject(result_row[0]["tedad"],
                                    row["tafazol_tedad"]);
                            }

                            result_row[0]["tedad"] = Operators.AddObject(result_row[0]["tedad"],
                                GridEX1.CurrentRow.Cells["tedad"].Value);
                        }
                        row["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                    }
                    else
                        row["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
                    
                }
                else
                {
                    // A cleared cell takes its earlier amount back off the child row, which may
                    // then be deleted. The parent has already received that amount above.
                    // Resetting tafazol to 0 means the next edit returns nothing to the parent.
                    var result_child = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                    if (result_child.Length > 0)
                    {
                        if (!(row["tafazol_tedad"] == DBNull.Value))
                        {
                            result_child[0]["tedad"] = Operators.SubtractObject(result_child[0]["tedad"],
                                row["tafazol_tedad"]);
                            CheckForDeleteKharid(result_child[0]);
                        }
                    }
                    row["tafazol_tedad"] = 0;
                }
            }
            else
            {
                row["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
            }
        }

        /// <summary>
        /// Works like Subtract_from_kharid_tedad but for weight (vazn_ba_zarf). The parent's weight
        /// is only adjusted when it is not empty (null), because null means weight is not tracked
        /// there.
        /// </summary>
        void Subtract_from_kharid_vazn()
        {
            // Unlike the count version, the child's own row is adjusted here even when the
            // parent's weight is null.
            var row = (DataRowView) GridEX1.CurrentRow.DataRow;
            if (!(row["row_index"] == DBNull.Value))
            {
                if (Operators.ConditionalCompareObjectEqual(row["row_index"], -1, false))
                    return;

                if (!(row["tafazol_vazn"] == DBNull.Value))
                {
                  
                    // An empty dt_rizbar only skips the add-back here; it does not end the method.
                    if (dt_rizbar.Rows.Count >0 )
                    {
                        if (!(dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"] == DBNull.Value))
                        {
                            dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"] = Operators.AddObject(
                                dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"], row["tafazol_vazn"]);
                        }
                    }
                }

                if (!(GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value == DBNull.Value))
                {

                    if (!(dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"] == DBNull.Value))
                    {
                        dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"] = Operators.SubtractObject(
                            dt_rizbar.Rows[Conversions.ToInteger(row["row_index"])]["vazn"],
                            GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                    }

                    var result_row = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
                    if (result_row.Length > 0)
                    {

                        if (!(row["tafazol_vazn"] == DBNull.Value))
                        {
                            result_row[0]["vazn"] = Operators.SubtractObject(result_row[0]["vazn"],
                                row["tafazol_vazn"]);
                        }

                        result_row[0]["vazn"] = Operators.AddObject(result_row[0]["vazn"],
                            GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
                    }
                    row["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
                }
                else
                {
                    var result_child = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);

                    if (result_child.Length > 0)
                    {
                        if (!(row["tafazol_vazn"] == DBNull.Value))
                        {
                            result_child[0]["vazn"] = Operators.SubtractObject(result_child[0]["vazn"],
                                row["tafazol_vazn"]);
                            // This call may remove the row and rewrite the grid's row_index values
                            // through Re_Index.
                            CheckForDeleteKharid(result_child[0]);
                        }
                    }

                    row["tafazol_vazn"] = 0;
                }

            }
            else
            {
                // An unlinked grid row only records its weight for later edits.
                row["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
            }
        }

    }
}
