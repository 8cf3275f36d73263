/*
 * Start form holding a sale number box and four buttons, each opening its dialog for that number.
 * The payment button first asks for a customer through Frm_SelectItem, then opens the payment form
 * for that customer with today's Shamsi date.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace FruitBox
{
    public class Form_Main : Form
    {
        internal Label Label1;
        internal TextBox txt_num;
        internal Button btn_saderat;
        internal Button btn_sardkhane;
        internal Button btn_hag;
        internal Button btn_pardakht;

        public Form_Main()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label1 = new Label();
            txt_num = new TextBox();
            btn_saderat = new Button();
            btn_sardkhane = new Button();
            btn_hag = new Button();
            btn_pardakht = new Button();
            SuspendLayout();
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(300, 23);
            Label1.Name = "Label1";
            Label1.Text = "شماره فروش";
            txt_num.Location = new System.Drawing.Point(150, 20);
            txt_num.Name = "txt_num";
            txt_num.Size = new System.Drawing.Size(140, 27);
            txt_num.Text = "-1";
            InitButton(btn_saderat, "btn_saderat", "صادرات", 60, btn_saderat_Click);
            InitButton(btn_sardkhane, "btn_sardkhane", "فروش سردخانه", 100, btn_sardkhane_Click);
            InitButton(btn_hag, "btn_hag", "فروش حق العمل", 140, btn_hag_Click);
            InitButton(btn_pardakht, "btn_pardakht", "پرداخت به صاحب بار", 180, btn_pardakht_Click);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(420, 230);
            Controls.Add(Label1);
            Controls.Add(txt_num);
            Font = new System.Drawing.Font("Tahoma", 10F);
            Name = "Form_Main";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "میدان میوه و تره بار";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Places a button at x 20 and the given top, sized 380 by 34, wires its click and adds it
        /// to the form.
        /// </summary>
        private void InitButton(Button btn, string name, string text, int top, EventHandler click)
        {
            btn.Location = new System.Drawing.Point(20, top);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(380, 34);
            btn.Text = text;
            btn.Click += click;
            Controls.Add(btn);
        }

        public DialogResult Dialog_ShowForm(Form frm)
        {
            return frm.ShowDialog(this);
        }

        private void btn_saderat_Click(object sender, EventArgs e)
        {
            var frm = new Frm_Saderat();
            // The box starts at "-1"; text that is not a number makes ToInteger throw.
            frm.ID = Conversions.ToInteger(txt_num.Text);
            Dialog_ShowForm(frm);
        }

        private void btn_sardkhane_Click(object sender, EventArgs e)
        {
            var frm = new Frm_Frush_Sardkhane();
            frm.ID = Conversions.ToInteger(txt_num.Text);
            Dialog_ShowForm(frm);
        }

        private void btn_hag_Click(object sender, EventArgs e)
        {
            var frm = new frm_Frush_hag();
            frm.Num = Conversions.ToInteger(txt_num.Text);
            Dialog_ShowForm(frm);
        }

        private void btn_pardakht_Click(object sender, EventArgs e)
        {
            var select = new Frm_SelectItem();
            var coll = new ItemCollection();
            coll.Add(new Column("Name", "مشتری", 100));
            select.items = coll;
            // Cancelling the customer list ends here, before any payment form is created.
            if (select.ShowDialog("SELECT ID, Name + ' ' + Family AS Name FROM Moshtari", null, 0) != DialogResult.OK)
                return;
            var frm = new Frm_Pardakht_Be_Sahebbar();
            // The query joins Name and Family under the alias Name, so the full name is read back
            // as Name.
            frm.Moshtari_ID = Conversions.ToString(select.SelectedRow["ID"]);
            frm.Moshtari_Name = Conversions.ToString(select.SelectedRow["Name"]);
            // The date goes both to the Tarikh property and to the visible date box.
            frm.Tarikh = Public_Function.MiladiToShamsi(DateTime.Now);
            frm.txt_tarikh_vurud.Text = frm.Tarikh;
            frm.Pardakhti = new Furush_Pardakht_Be_SahebBar();
            frm.Pardakhti.furush_ID = txt_num.Text;
            Dialog_ShowForm(frm);
            // Update runs only when furush_ID still holds "-1" after the dialog closes.
            if (frm.Pardakhti.furush_ID == "-1")
                frm.Pardakhti.Update(frm.Moshtari_ID, frm.Tarikh);
        }
    }
}
