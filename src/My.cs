using System.Drawing;
using System.Windows.Forms;

namespace FruitBox.My
{
    internal static class MyProject
    {
        internal static class Forms
        {
            private static FruitBox.Form_Main _Form_Main;
            private static FruitBox.Frm_Enteghal _Frm_Enteghal;
            private static FruitBox.Frm_Bank_Hesab _Frm_Bank_Hesab;

            // Default instances, made anew once the previous one was closed.
            private static T Instance<T>(ref T form) where T : Form, new()
            {
                if (form == null || form.IsDisposed)
                    form = new T();
                return form;
            }

            public static FruitBox.Form_Main Form_Main { get { return Instance(ref _Form_Main); } }
            public static FruitBox.Frm_Enteghal Frm_Enteghal { get { return Instance(ref _Frm_Enteghal); } }
            public static FruitBox.Frm_Bank_Hesab Frm_Bank_Hesab { get { return Instance(ref _Frm_Bank_Hesab); } }
        }
    }
}

namespace FruitBox.My.Resources
{
    internal static class Resources
    {
        // The check print button's art is not in the repository: a blank placeholder image.
        internal static Bitmap check_print { get { return new Bitmap(32, 32); } }
    }
}
