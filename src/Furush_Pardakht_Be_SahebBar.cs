using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace FruitBox
{
    public class Furush_Pardakht_Be_SahebBar
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _furush_ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mablagh_Naghd;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mablagh_Kart_Be_Kart;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _BankHesab_ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _BankHesab_Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _DP_Naghd_ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _DP_Kart_ID;
        [System.Diagnostics.DebuggerNonUserCode]
        public Furush_Pardakht_Be_SahebBar()
        {
        }

        public string furush_ID
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _furush_ID; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _furush_ID = value; }
        }
        public string Mablagh_Naghd
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _Mablagh_Naghd; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _Mablagh_Naghd = value; }
        }
        public string Mablagh_Kart_Be_Kart
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _Mablagh_Kart_Be_Kart; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _Mablagh_Kart_Be_Kart = value; }
        }
        public string BankHesab_ID
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _BankHesab_ID; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _BankHesab_ID = value; }
        }
        public string BankHesab_Name
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _BankHesab_Name; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _BankHesab_Name = value; }
        }
        public string DP_Naghd_ID
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _DP_Naghd_ID; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _DP_Naghd_ID = value; }
        }
        public string DP_Kart_ID
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return _DP_Kart_ID; }
            [System.Diagnostics.DebuggerNonUserCode]
            set { _DP_Kart_ID = value; }
        }
        public bool Update(string Moshtari_ID, string Tarikh)
        {
            DaryaftPardakht DaryaftPardakhtApi = new DaryaftPardakht();
            string mystr = "declare @id bigint;" +
                    "declare @sanad_id int;" +
                    "declare @codehesab_id int;" +
                    "declare @sanadbed_id int;" +
                    "declare @sanadbes_id int;" +
                    "declare @pardakht_id int;" +
                    "declare @keraye_pardakht_id int;" +
                    "declare @hazine_pardakht_id int;" +
                    "declare @codehesab_id2 int;";

            if (!(Operators.CompareString(Mablagh_Naghd, string.Empty, false) != 0 && Operators.CompareString(Mablagh_Naghd, "0", false) != 0))
            {
                if (Operators.CompareString(DP_Naghd_ID, string.Empty, false) != 0)
                    DaryaftPardakhtApi.DeleteDaryaftPardakhtRadifExtend(DP_Naghd_ID, "", "", "");
            }
            else
            {
                mystr = mystr + DaryaftPardakhtApi.AddRowStrNaghd_Pardakht_Moshtari(Tarikh, Moshtari_ID, Mablagh_Naghd, "پرداخت نقد", DP_Naghd_ID);
            }
            Public_Function.ExecuteNonQuery(mystr);

            mystr = "declare @id bigint;" +
                    "declare @sanad_id int;" +
                    "declare @codehesab_id int;" +
                    "declare @sanadbed_id int;" +
                    "declare @sanadbes_id int;" +
                    "declare @pardakht_id int;" +
                    "declare @keraye_pardakht_id int;" +
                    "declare @hazine_pardakht_id int;" +
                    "declare @codehesab_id2 int;";
            if (!(Operators.CompareString(Mablagh_Kart_Be_Kart, string.Empty, false) != 0 && Operators.CompareString(Mablagh_Kart_Be_Kart, "0", false) != 0))
            {
                if (Operators.CompareString(DP_Kart_ID, string.Empty, false) != 0)
                    DaryaftPardakhtApi.DeleteDaryaftPardakhtRadifExtend(DP_Kart_ID, "", "", "");
            }
            else
            {
                mystr = mystr + DaryaftPardakhtApi.AddRowStrKart_Pardakht_Moshtari(Tarikh, Moshtari_ID, BankHesab_ID, Mablagh_Kart_Be_Kart, "پرداخت کارت", DP_Kart_ID);
            }
            Public_Function.ExecuteNonQuery(mystr);

            return true;
        }
    }
}
