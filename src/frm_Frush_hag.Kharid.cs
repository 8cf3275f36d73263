/*
 * Keeps the purchase lines in dt_rizbar in step with edits in GridEX1. A grid row's count or
 * weight is taken from a source line, found by its row_index, and added to the line for the row's
 * own kala_id. The amount last moved is kept in tafazol_tedad or tafazol_vazn, so each edit first
 * gives back the old amount and then takes the new one. Lines with auto set are deleted once both
 * count and weight are zero or null, and Re_Index then fixes the positions that shifted.
 */
namespace FruitBox
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Janus.Windows.GridEX;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;

	public partial class frm_Frush_hag
	{
		/// <summary>
		/// Moves tedad and vazn from the purchase line of kala_id back to the line at row_index. If
		/// that leaves an auto line empty, the line is deleted and row_index is set to the parent
		/// line's new position through dt_kala_to_kala. The caller gets the new index back by ref.
		/// Nothing happens when either id is null.
		/// </summary>
		private void RollBackTedadVazn(int? kala_id, ref int? row_index, decimal? tedad, decimal? vazn)
		{
			DataRow[] kharidRows;
			DataRow[] links;
			int parentKalaId;
			DataRow[] parentRows;

			if (!kala_id.HasValue) return;
			if (!row_index.HasValue) return;
			kharidRows = dt_rizbar.Select("kala_id=" + kala_id);
			if (kharidRows.Length > 0)
			{
				if (tedad != null)
				{
					kharidRows[0]["tedad"] = Operators.SubtractObject(kharidRows[0]["tedad"], tedad);
				}

				if (vazn != null)
				{
					kharidRows[0]["vazn"] = Operators.SubtractObject(kharidRows[0]["vazn"], vazn);
				}

				if (CheckForDeleteKharid(kharidRows[0]))
				{
					links = dt_kala_to_kala.Select("child_kala_id=" + kala_id);
					if (links.Length > 0)
					{
						parentKalaId = Conversions.ToInteger(links[0]["parent_kala_id"]);
						parentRows = dt_rizbar.Select("kala_ID=" + parentKalaId);
						if (parentRows.Length > 0)
						{
							// The index is read after the deletion has shifted the rows, so it
							// points at the parent's current position.
							row_index = dt_rizbar.Rows.IndexOf(parentRows[0]);
						}
					}
				}
			}
			// Example: if the target line holds tedad 4, giving back 3 leaves it at 7.
			if (tedad != null)
			{
				DataRow row = dt_rizbar.Rows[(int)row_index];
				row["tedad"] = Operators.AddObject(row["tedad"], tedad);
			}

			// Weight is given back only to lines that carry a weight (not null), even one that
			// came down to 0. Count-only lines with no weight stay without one.
			if (dt_rizbar.Rows[(int)row_index]["vazn"] != DBNull.Value)
			{
				if (vazn != null)
				{
					DataRow row = dt_rizbar.Rows[(int)row_index];
					row["vazn"] = Operators.AddObject(row["vazn"], vazn);
				}
			}

			SyncTedad();
		}

		/// <summary>
		/// For each parent-child link whose parent is still in dt_rizbar, every grid row for the
		/// child kala gets the parent's current position as row_index. Child rows of a link whose
		/// parent is gone keep their old index.
		/// </summary>
		private void Re_Index()
		{
			DataRow[] parentRows;
			int parentIndex;
			DataRow[] childRows;
			foreach (DataRow link in dt_kala_to_kala.Rows)
			{
				parentRows = dt_rizbar.Select("kala_id=" + link["parent_kala_id"]);
				if (parentRows.Length > 0)
				{
					parentIndex = dt_rizbar.Rows.IndexOf(parentRows[0]);
					childRows = ((DataTable)GridEX1.DataSource).Select("kala_ID=" + link["child_kala_id"]);
					foreach (DataRow row in childRows)
					{
						row["row_index"] = parentIndex;
					}
				}
			}
		}

		/// <summary>
		/// Only lines with a non-null auto can be deleted, and null and 0 both count as empty. For
		/// example, tedad 0 with vazn null deletes the row, but tedad 0 with vazn 2 keeps it.
		/// AcceptChanges removes the row outright, so later rows move up and Re_Index must run.
		/// Returns true only if the row was deleted.
		/// </summary>
		private bool CheckForDeleteKharid(DataRow row)
		{
			if (row["auto"] == DBNull.Value) return false;
			bool tedad_0 = false, vazn_0 = false;
			if (row["tedad"] == DBNull.Value)
				tedad_0 = true;
			else if (Operators.ConditionalCompareObjectEqual(row["tedad"], 0, false))
				tedad_0 = true;

			if (row["vazn"] == DBNull.Value)
				vazn_0 = true;
			else if (Operators.ConditionalCompareObjectEqual(row["vazn"], 0, false))
				vazn_0 = true;

			if (tedad_0 && vazn_0)
			{
				var dt = row.Table;
				row.Delete();
				dt.AcceptChanges();
				Re_Index();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The opposite of Is_In_Kharid: it matches only lines for kala_ID whose auto is set.
		/// </summary>
		private bool Is_In_Kharid_auto(long kala_ID)
		{
			foreach (DataRow dr in dt_rizbar.Rows)
			{
				if (Operators.ConditionalCompareObjectEqual(dr["kala_ID"], kala_ID, false) && dr["auto"] != DBNull.Value)
					return true;
			}
			return false;
		}

		private bool Is_In_Kharid(long kala_ID)
		{
			// Returns false before dt_rizbar exists, which Is_In_Kharid_auto does not check.
			if (dt_rizbar == null) return false;
			foreach (DataRow dr in dt_rizbar.Rows)
			{
				if (Operators.ConditionalCompareObjectEqual(dr["kala_ID"], kala_ID, false) && dr["auto"] == DBNull.Value)
					return true;
			}
			return false;
		}

		private void Subtract_from_kharid_tedad()
		{
			DataRowView dr = (DataRowView)GridEX1.CurrentRow.DataRow;
			DataRow[] ownRows;
			DataRow row;
			if (dr["row_index"] != DBNull.Value)
			{
				if (Operators.ConditionalCompareObjectEqual(dr["row_index"], -1, false)) return;
				if (dr["tafazol_tedad"] != DBNull.Value)
				{
					// The old amount must go back before tafazol_tedad is overwritten below.
					// Otherwise the source line loses it for good.
					if (dt_rizbar.Rows.Count == 0) return;
					if (dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])]["tedad"] != DBNull.Value)
					{
						row = dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])];
						row["tedad"] = Operators.AddObject(row["tedad"], dr["tafazol_tedad"]);
					}
				}
				if (GridEX1.CurrentRow.Cells["tedad"].Value != DBNull.Value)
				{
					// The own line is adjusted only when the source line has a count. Otherwise
					// only the amount is recorded.
					if (dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])]["tedad"] != DBNull.Value)
					{
						row = dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])];
						row["tedad"] = Operators.SubtractObject(row["tedad"], GridEX1.CurrentRow.Cells["tedad"].Value);
						ownRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
						if (ownRows.Length > 0)
						{
							if (dr["tafazol_tedad"] != DBNull.Value)
							{
								ownRows[0]["tedad"] = Operators.SubtractObject(ownRows[0]["tedad"], dr["tafazol_tedad"]);
							}

							ownRows[0]["tedad"] = Operators.AddObject(ownRows[0]["tedad"], GridEX1.CurrentRow.Cells["tedad"].Value);
						}

						dr["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
					}
					else
					{
						dr["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
					}
				}
				else
				{
					// The count was cleared: the source line already got the old amount back
					// above. The own line now loses it and may be deleted.
					ownRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
					if (ownRows.Length > 0)
					{
						if (dr["tafazol_tedad"] != DBNull.Value)
						{
							ownRows[0]["tedad"] = Operators.SubtractObject(ownRows[0]["tedad"], dr["tafazol_tedad"]);
							CheckForDeleteKharid(ownRows[0]);
						}
					}
					dr["tafazol_tedad"] = 0;
				}
			}
			else
			{
				// With no source line, the count is only recorded so that a later edit can reverse
				// it.
				dr["tafazol_tedad"] = GridEX1.CurrentRow.Cells["tedad"].Value;
			}
		}

		/// <summary>
		/// Same bookkeeping as Subtract_from_kharid_tedad, using vazn_ba_zarf and tafazol_vazn.
		/// Source lines with no weight (null) are skipped.
		/// </summary>
		private void Subtract_from_kharid_vazn()
		{
			DataRowView dr = (DataRowView)GridEX1.CurrentRow.DataRow;
			DataRow[] ownRows;
			DataRow row;
			if (dr["row_index"] != DBNull.Value)
			{
				if (Operators.ConditionalCompareObjectEqual(dr["row_index"], -1, false)) return;
				if (dr["tafazol_vazn"] != DBNull.Value)
				{
					if (dt_rizbar.Rows.Count > 0)
					{
						if (dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])]["vazn"] != DBNull.Value)
						{
							row = dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])];
							row["vazn"] = Operators.AddObject(row["vazn"], dr["tafazol_vazn"]);
						}
					}
				}
				if (GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value != DBNull.Value)
				{
					if (dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])]["vazn"] != DBNull.Value)
					{
						row = dt_rizbar.Rows[Conversions.ToInteger(dr["row_index"])];
						row["vazn"] = Operators.SubtractObject(row["vazn"], GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
					}

					// Unlike the count path, the own line is adjusted here even when the source
					// line has no weight.
					ownRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
					if (ownRows.Length > 0)
					{
						if (dr["tafazol_vazn"] != DBNull.Value)
						{
							ownRows[0]["vazn"] = Operators.SubtractObject(ownRows[0]["vazn"], dr["tafazol_vazn"]);
						}

						ownRows[0]["vazn"] = Operators.AddObject(ownRows[0]["vazn"], GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value);
					}

					dr["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
				}
				else
				{
					ownRows = dt_rizbar.Select("kala_id=" + GridEX1.CurrentRow.Cells["kala_id"].Value);
					if (ownRows.Length > 0)
					{
						if (dr["tafazol_vazn"] != DBNull.Value)
						{
							ownRows[0]["vazn"] = Operators.SubtractObject(ownRows[0]["vazn"], dr["tafazol_vazn"]);
							// This may delete the own auto line and re-point the grid rows at the
							// shifted indices.
							CheckForDeleteKharid(ownRows[0]);
						}
					}
					dr["tafazol_vazn"] = 0;
				}
			}
			else
			{
				dr["tafazol_vazn"] = GridEX1.CurrentRow.Cells["vazn_ba_zarf"].Value;
			}
		}
	}
}
