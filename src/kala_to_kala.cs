namespace FruitBox
{
    // A sale's link from derived goods to the purchased goods it comes from.
    public class kala_to_kala
    {
        public static void Insert(long furush_id, long parent_kala_id, long child_kala_id)
        {
            Public_Function.ExecuteNonQuery("INSERT INTO kala_to_kala (Furush_ID, Parent_kala_id, child_kala_id) VALUES (@p0, @p1, @p2)",
                furush_id, parent_kala_id, child_kala_id);
        }
    }
}
