using System;
using System.Drawing;
using System.Windows.Forms;

namespace service.Forms
{
	public partial class Teszt
	{
		private FlowLayoutPanel groups;

		private void InitializeComponent()
		{
			menuStrip1 = new MenuStrip();
			autoTesztToolStripMenuItem = AddMenuItem(menuStrip1.Items, "AutoTeszt", autoTesztToolStripMenuItem_Click);
			speciálisFunkciókToolStripMenuItem = AddMenuItem(menuStrip1.Items, "Speciális funkciók", null);
			ToolStripItemCollection special = speciálisFunkciókToolStripMenuItem.DropDownItems;
			gyakorlóÜzemmódToolStripMenuItem = AddMenuItem(special, "Gyakorló üzemmód", gyakorlóÜzemmódToolStripMenuItem_Click);
			szervizTevékenységToolStripMenuItem = AddMenuItem(special, "Szerviz tevékenység", szervizTevékenységToolStripMenuItem_Click);
			alaphelyzetbeÁllitásToolStripMenuItem = AddMenuItem(special, "Alaphelyzetbe állítás", alaphelyzetbeÁllitásToolStripMenuItem_Click);
			eCRInformációkNyomtatásaToolStripMenuItem = AddMenuItem(special, "ECR információk nyomtatása", eCRInformációkNyomtatásaToolStripMenuItem_Click);
			áFAÁtállásToolStripMenuItem = AddMenuItem(special, "ÁFA átállás", áFAÁtállásToolStripMenuItem_Click);
			euroÜzemmódToolStripMenuItem = AddMenuItem(special, "Euro üzemmód", euroÜzemmódToolStripMenuItem_Click);
			fWCsereEngedélyezésToolStripMenuItem = AddMenuItem(special, "FW csere engedélyezés", fWCsereEngedélyezésToolStripMenuItem_Click);
			aEENaplófájlokUSBreStartMentésStartToolStripMenuItem = AddMenuItem(special, "AEE naplófájlok USB-re mentés start", aEENaplófájlokUSBreStartMentésStartToolStripMenuItem_Click);
			aEENaplófájlokMentésStátuszToolStripMenuItem = AddMenuItem(special, "AEE naplófájlok mentés státusz", aEENaplófájlokMentésStátuszToolStripMenuItem_Click);
			aEENaplófájlokMentésStopToolStripMenuItem = AddMenuItem(special, "AEE naplófájlok mentés stop", aEENaplófájlokMentésStopToolStripMenuItem_Click);
			programozásToolStripMenuItem = AddMenuItem(menuStrip1.Items, "Programozás", null);
			aPSzámToolStripMenuItem = AddMenuItem(programozásToolStripMenuItem.DropDownItems, "AP szám", aPSzámToolStripMenuItem_Click);

			groups = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

			gBOpenReceipt = Group("Bizonylat nyitás");
			_btnOpenReceipt = AddButton(gBOpenReceipt, "Nyugta", _btnOpenReceipt_Click);
			_btnOpenInvoice = AddButton(gBOpenReceipt, "Számla", _btnOpenInvoice_Click);
			_btnOpenStornoReceipt = AddButton(gBOpenReceipt, "Sztornó nyugta", _btnOpenStornoReceipt_Click);
			_btnOpenReturnReceipt = AddButton(gBOpenReceipt, "Visszáru nyugta", _btnOpenReturnReceipt_Click);
			_btnOpenEmptiesReceipt = AddButton(gBOpenReceipt, "Göngyöleg nyugta", _btnEmptiesReceipt_Click);
			button9 = AddButton(gBOpenReceipt, "Nem fiskális bizonylat", button9_Click);

			groupBox5 = Group("Bizonylat adatai");
			_txtTkari = AddTextBox(groupBox5, "Nyitás paramétere:");
			_txtName1 = AddTextBox(groupBox5, "Vevő neve 1:");
			_txtName2 = AddTextBox(groupBox5, "Vevő neve 2:");
			_txtaddress1 = AddTextBox(groupBox5, "Vevő címe 1:");
			_txtaddress2 = AddTextBox(groupBox5, "Vevő címe 2:");
			_txtOriginalDate = AddTextBox(groupBox5, "Eredeti nyugta dátuma:");
			_txtOriginalData = AddTextBox(groupBox5, "Eredeti nyugta száma:");
			_txtReason = AddTextBox(groupBox5, "Sztornó / visszáru oka:");

			_groupBoxItem = Group("Tétel eladás");
			_txtDesc = AddTextBox(_groupBoxItem, "Megnevezés:");
			_txtTariff = AddTextBox(_groupBoxItem, "ÁFA kulcs:");
			_txtAfaAlcsoport = AddTextBox(_groupBoxItem, "ÁFA alcsoport:");
			_txtQuantity = AddTextBox(_groupBoxItem, "Mennyiség:");
			_txtQUnit = AddTextBox(_groupBoxItem, "Mennyiségi egység:");
			_txtUnitPrice = AddTextBox(_groupBoxItem, "Egységár:");
			_txtBValue = AddTextBox(_groupBoxItem, "Bruttó érték:");
			txtCode = AddTextBox(_groupBoxItem, "Gyűjtő / PLU kód:");
			checkBox1 = Add(_groupBoxItem, new CheckBox { Text = "Negatív mennyiség", AutoSize = true });
			SellItem = AddButton(_groupBoxItem, "Tétel eladás", SellItem_Click);
			rBtnDept = Add(_groupBoxItem, new RadioButton { Text = "Gyűjtő", AutoSize = true, Checked = true });
			rBtnPlu = Add(_groupBoxItem, new RadioButton { Text = "PLU", AutoSize = true });
			_returnGoods = AddButton(_groupBoxItem, "Eladás kóddal", _returnGoods_Click);

			groupBox13 = Group("Engedmény / felár");
			_cbPercentage = Add(groupBox13, new CheckBox { Text = "Százalékos", AutoSize = true });
			Subtotal = Add(groupBox13, new CheckBox { Text = "Részösszegre", AutoSize = true });
			_txtAfaAlcsop_Kedv = AddTextBox(groupBox13, "ÁFA alcsoport:");
			_txtErtek_kedv = AddTextBox(groupBox13, "Érték:");
			_txtErtek_Kedv_Out = AddTextBox(groupBox13, "Kiszámított összeg:");
			button7 = AddButton(groupBox13, "Engedmény", button7_Click);
			button8 = AddButton(groupBox13, "Felár", button8_Click);

			groupBox3 = Group("Részösszeg és fizetés");
			_btnGetSubtotal = AddButton(groupBox3, "Részösszeg", _btnGetSubtotal_Click);
			_bntCloseItems = AddButton(groupBox3, "Tételek lezárása", _bntCloseItems_Click);
			_txtSubtotal = AddTextBox(groupBox3, "Részösszeg:");
			_txtOsszeg = AddTextBox(groupBox3, "Fizetett összeg:");
			textBoxPaymentType = AddTextBox(groupBox3, "Fizetési mód:");
			_txtMegfennmarado = AddTextBox(groupBox3, "Fennmaradó összeg:");
			_btnPay = AddButton(groupBox3, "Fizetés", _btnPay_Click);
			button2 = AddButton(groupBox3, "Maradék fizetése", button2_Click);

			gBCloseReceipt = Group("Bizonylat zárás");
			_btnCloseReceipt = AddButton(gBCloseReceipt, "Nyugta", _btnCloseReceipt_Click);
			_btnCloseInvoice = AddButton(gBCloseReceipt, "Számla", _btnCloseInvoice_Click);
			_btnCloseStornoReceipt = AddButton(gBCloseReceipt, "Sztornó nyugta", _btnCloseStornoReceipt_Click);
			_btnCloseReturnReceipt = AddButton(gBCloseReceipt, "Visszáru nyugta", _btnCloseReturnReceipt_Click);
			_btnCloseEmptiesReceipt = AddButton(gBCloseReceipt, "Göngyöleg nyugta", _btnCloseEmptiesReceipt_Click);
			button10 = AddButton(gBCloseReceipt, "Nem fiskális bizonylat", button10_Click);
			_btnBreaking = AddButton(gBCloseReceipt, "Megszakítás", _btnBreaking_Click);

			groupBox9 = Group("Nem fiskális szöveg");
			textBox4 = AddTextBox(groupBox9, "Szöveg:");
			button6 = AddButton(groupBox9, "Nyomtatás", button6_Click);

			groupBox10 = Group("Kijelző, fiók, papír");
			_txtDisplayLine1 = AddTextBox(groupBox10, "Kijelző 1. sor:");
			_txtDisplayLine2 = AddTextBox(groupBox10, "Kijelző 2. sor:");
			_btnDisplayText = AddButton(groupBox10, "Kijelzőre ír", _btnDisplayText_Click_1);
			_btnDrawerOpen = AddButton(groupBox10, "Fióknyitás", _btnDrawerOpen_Click);
			_btnFeed = AddButton(groupBox10, "Papírtovábbítás", _btnFeed_Click_1);

			groupBox1 = Group("Nap és pénzmozgás");
			textBox3 = AddTextBox(groupBox1, "Pénztáros:");
			textBox11 = AddTextBox(groupBox1, "Pénzeszköz típusa:");
			textBox1 = AddTextBox(groupBox1, "Összeg:");
			button19 = AddButton(groupBox1, "Napnyitás", _btnNapnyitas_Click);
			_btnPenzBe = AddButton(groupBox1, "Pénz be", _btnPenzBe_Click);
			_btnPenzKi = AddButton(groupBox1, "Pénz ki", _btnPenzKi_Click);

			lbFolyamat = new Label { Dock = DockStyle.Bottom, AutoSize = true };
			richTextBox1 = new RichTextBox { Dock = DockStyle.Bottom, Height = 150, ReadOnly = true };
			Controls.Add(groups);
			Controls.Add(lbFolyamat);
			Controls.Add(richTextBox1);
			Controls.Add(menuStrip1);
			MainMenuStrip = menuStrip1;
			ClientSize = new Size(1280, 800);
			Text = "Pénztárgép szerviz és teszt";
		}

		private static ToolStripMenuItem AddMenuItem(ToolStripItemCollection parent, string text, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
			parent.Add(item);
			return item;
		}

		/// <summary>
		/// A group box on the window whose controls stand in two columns: a label and its text box,
		/// or two buttons.
		/// </summary>
		private GroupBox Group(string text)
		{
			GroupBox group = new GroupBox { Text = text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
			group.Controls.Add(new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Location = new Point(6, 18) });
			groups.Controls.Add(group);
			return group;
		}

		private static T Add<T>(GroupBox group, T control) where T : Control
		{
			group.Controls[0].Controls.Add(control);
			return control;
		}

		private static TextBox AddTextBox(GroupBox group, string label)
		{
			Add(group, new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			return Add(group, new TextBox());
		}

		private static Button AddButton(GroupBox group, string text, EventHandler click)
		{
			Button button = Add(group, new Button { Text = text, AutoSize = true });
			button.Click += click;
			return button;
		}
	}
}
