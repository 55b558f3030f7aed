/*
 * Tests the main form by setting its private text boxes, check boxes and radio buttons through
 * reflection, clicking its buttons and menu items, and then comparing the log lines with the
 * console output the register calls write. The register class NR330 is static, so its state
 * carries from one test to the next. Each test gets a new window, and the constructor calls
 * NR330.Unblock before the test runs. Modal windows block the click that opens them, so helpers
 * start a WinForms timer first; its ticks run inside the modal's message loop and act on the box.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using service.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace service.Tests
{
	/// <summary>
	/// Drives the main window as a person does: fills its text boxes, clicks its buttons and menu
	/// items, and reads the log. The register stand-in keeps its state between tests.
	/// </summary>
	public class TesztTests : IDisposable
	{
		private readonly Teszt window = new Teszt();
		private readonly StringWriter printed = new StringWriter();

		public TesztTests()
		{
			// With the hu-HU culture the comma is the decimal separator, so inputs such as
			// "199,99" and "1,5" parse as fractions.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
			// Everything the register prints goes into this writer, so tests can look for printed
			// text with Assert.Contains.
			Console.SetOut(printed);
			NR330.Unblock();
			// Button.PerformClick does nothing unless the button can be selected, and that
			// requires the form to be shown.
			window.Show();
		}

		public void Dispose()
		{
			window.Close();
		}

		private T Field<T>(string name)
		{
			// Reads a private instance field of the form by its exact name. A misspelt name makes
			// GetField return null, and the test fails with an exception.
			return (T)typeof(Teszt).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
		}

		private void Fill(string name, string text)
		{
			Field<TextBox>(name).Text = text;
		}

		private void Click(params string[] names)
		{
			// Names are clicked in the given order. Anything that is not a Button is cast to
			// ToolStripItem, which covers menu items.
			foreach (string name in names)
			{
				object control = Field<object>(name);
				if (control is Button button)
					button.PerformClick();
				else
					((ToolStripItem)control).PerformClick();
			}
		}

		private string[] Log()
		{
			// Blank lines are dropped, so each assertion lists only the logged "Command: result"
			// entries.
			return Field<RichTextBox>("richTextBox1").Lines.Where(line => line != "").ToArray();
		}

		private static Form OpenModal()
		{
			// Returns the first visible modal form, or null while none is open yet.
			return Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
		}

		/// <summary>Does what a person does with the next modal window once it is open.</summary>
		private static void OnModal(Action<Form> act)
		{
			// The timer is started before the click that opens the modal. It polls every 50 ms and
			// stops before acting, so act runs once, on the first modal only.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				Form modal = OpenModal();
				if (modal == null)
					return;
				timer.Stop();
				act(modal);
			};
			timer.Start();
		}

		/// <summary>Clicks, closes every message box that opens meanwhile, as a person does, and counts them.</summary>
		private int ClickClosingBoxes(params string[] names)
		{
			// While Click is blocked inside a box's ShowDialog, the timer closes that box and
			// counts it. The timer is stopped only after all clicks have returned.
			int boxes = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				Form modal = OpenModal();
				if (modal == null)
					return;
				boxes++;
				modal.Close();
			};
			timer.Start();
			Click(names);
			timer.Stop();
			return boxes;
		}

		/// <summary>Opens a dialog from its menu item, fills its text boxes in order, checks its check box and clicks OK or Cancel.</summary>
		private void Dialog(string menuItem, bool ok, params string[] texts)
		{
			OnModal(dialog =>
			{
				// Texts go into the text boxes of the dialog's first child container in their
				// collection order, and every check box there is checked. Giving more texts than
				// there are boxes throws.
				TextBox[] boxes = dialog.Controls[0].Controls.OfType<TextBox>().ToArray();
				for (int i = 0; i < texts.Length; i++)
					boxes[i].Text = texts[i];
				foreach (CheckBox box in dialog.Controls[0].Controls.OfType<CheckBox>())
					box.Checked = true;
				(ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
			});
			Click(menuItem);
		}

		private void FillItem(string quantity, string unitPrice)
		{
			// Description, tariff and unit stay fixed, so tests vary only the quantity and the
			// unit price.
			Fill("_txtDesc", "Kenyér");
			Fill("_txtTariff", "A");
			Fill("_txtQuantity", quantity);
			Fill("_txtQUnit", "db");
			Fill("_txtUnitPrice", unitPrice);
		}

		[Fact]
		public void FiscalReceiptWithItemsDiscountSurchargeAndTwoPaymentsCloses()
		{
			FillItem("2", "199,99");
			Click("_btnOpenReceipt", "SellItem");
			// 2 × 199,99 = 399,98, which the form shows as "400".
			Assert.Equal("400", Field<TextBox>("_txtBValue").Text);
			FillItem("1,5", "300");
			Fill("txtCode", "7");
			Field<RadioButton>("rBtnPlu").Checked = true;
			Field<CheckBox>("_cbPercentage").Checked = true;
			Fill("_txtErtek_kedv", "10");
			Click("_returnGoods", "button7");
			// The 10% is taken from the second item: 1,5 × 300 = 450, and 10% of that is 45.
			Assert.Equal("45", Field<TextBox>("_txtErtek_Kedv_Out").Text);
			Field<CheckBox>("_cbPercentage").Checked = false;
			Field<CheckBox>("Subtotal").Checked = true;
			Fill("_txtErtek_kedv", "5");
			Click("button8", "_btnGetSubtotal", "_bntCloseItems");
			// 400 + 450 − 45 + 5 surcharge = 810.
			Assert.Equal("810", Field<TextBox>("_txtSubtotal").Text);
			Fill("_txtOsszeg", "500");
			Fill("textBoxPaymentType", "0");
			Click("_btnPay");
			// After paying 500 of 810, 310 is still due. button2 then logs a second Pay, which
			// brings the amount due to 0.
			Assert.Equal("310", Field<TextBox>("_txtMegfennmarado").Text);
			Click("button2", "_btnCloseReceipt");
			Assert.Equal("0", Field<TextBox>("_txtMegfennmarado").Text);
			Assert.Equal(new[] { "OpenReceipt: OK", "SellItem: OK", "SellDept: OK", "Discount: OK", "Surcharge: OK", "GetSubtotal: OK",
				"CloseItems: OK", "Pay: OK", "Pay: OK", "CloseReceipt: OK" }, Log());
		}

		[Fact]
		public void ReceiptStepsOutOfOrderOrWithWrongSumsAreRefused()
		{
			// "két" is not a number, so each of the two clicks opens one message box and neither
			// adds a log line.
			FillItem("két", "10");
			Assert.Equal(2, ClickClosingBoxes("SellItem", "_returnGoods"));
			FillItem("-2", "10");
			Click("SellItem", "_btnOpenReceipt", "_btnOpenReceipt", "SellItem");
			// The assertion expects the form to have replaced the entered -2 with 2 by this point.
			Assert.Equal("2", Field<TextBox>("_txtQuantity").Text);
			Assert.Equal(5, NR330.SellItem("Kenyér", "A", "", "2", "db", "10", "21").Item1);
			Fill("_txtOsszeg", "100");
			Fill("textBoxPaymentType", "0");
			// A subtotal of 1 does not match the sum of the items, so CloseItems is refused.
			// Because the items are still open, Pay was refused before it.
			Fill("_txtSubtotal", "1");
			Click("_btnPay", "_bntCloseItems", "_btnCloseReceipt", "button6");
			string caption = null;
			OnModal(box =>
			{
				caption = box.Text;
				box.Close();
			});
			// A payment type that is not a number raises a box captioned "Hiba" and adds nothing
			// to the log.
			Fill("textBoxPaymentType", "készpénz");
			Click("_btnPay");
			Assert.Equal("Hiba", caption);
			Assert.Equal(new[] { "SellItem: Nincs nyitott bizonylat", "OpenReceipt: OK", "OpenReceipt: Már van nyitott bizonylat", "SellItem: OK",
				"Pay: A tételek nincsenek lezárva", "CloseItems: A részösszeg nem egyezik", "CloseReceipt: Fizetendő összeg maradt",
				"NotePrint: Ebben a bizonylatban nem lehetséges" }, Log());
		}

		[Fact]
		public void InvoiceStornoReturnAndEmptiesReceiptsOpenAndClose()
		{
			StringBuilder number = new StringBuilder(), date = new StringBuilder();
			// Opening and closing an empty receipt directly through NR330 yields a real receipt
			// number and date. The storno and return receipts below use them as the original data.
			NR330.OpenReceipt("");
			NR330.CloseReceipt(number, date);
			Fill("_txtName1", "Minta Kft.");
			Fill("_txtaddress1", "Budapest");
			Fill("_txtOriginalDate", date.ToString());
			Fill("_txtOriginalData", number.ToString());
			Fill("_txtReason", "Hibás tétel");
			Click("_btnOpenInvoice", "_btnCloseInvoice", "_btnOpenStornoReceipt", "_btnCloseStornoReceipt",
				"_btnOpenReturnReceipt", "_btnCloseReturnReceipt", "_btnOpenEmptiesReceipt", "_btnCloseEmptiesReceipt");
			// Original number "0" names no receipt, so the return receipt is refused. The close
			// that follows then finds no open document.
			Fill("_txtOriginalData", "0");
			Click("_btnOpenReturnReceipt", "_btnCloseReturnReceipt");
			Assert.Equal(new[] { "OpenInvoice: OK", "CloseInvoice: OK", "OpenStornoReceipt: OK", "CloseStornoReceipt: OK", "OpenReturnReceipt: OK",
				"CloseReturnReceipt: OK", "OpenEmptiesReceipt: OK", "CloseEmptiesReceipt: OK", "OpenReturnReceipt: Nincs ilyen eredeti nyugta",
				"CloseReturnReceipt: Nincs nyitott bizonylat" }, Log());
			Assert.Contains("SZTORNÓ OKA: Hibás tétel", printed.ToString());
		}

		[Fact]
		public void NonFiscalReceiptPrintsItsNote()
		{
			Fill("textBox4", "Köszönjük a vásárlást!");
			Click("button9", "button6", "button10");
			Assert.Equal(new[] { "OpenNonFiscalReceipt: OK", "NotePrint: OK", "CloseNonFiscalReceipt: OK" }, Log());
			Assert.Contains("Köszönjük a vásárlást!", printed.ToString());
		}

		[Fact]
		public void DayOpensOnceAndTheDrawerGivesOutNoMoreThanItHolds()
		{
			Fill("textBox3", "Anna");
			Fill("textBox11", "0");
			Fill("textBox1", "1000");
			// CashIn is refused until DayOpen succeeds, and a second DayOpen is refused as well.
			// After 1000 goes in, taking out 1500 fails and taking out 400 succeeds.
			Click("_btnPenzBe", "button19", "button19", "_btnPenzBe");
			Fill("textBox1", "1500");
			Click("_btnPenzKi");
			Fill("textBox1", "400");
			Click("_btnPenzKi");
			Assert.Equal(new[] { "CashIn: A nap nincs nyitva", "DayOpen: OK", "DayOpen: A nap már nyitva van", "CashIn: OK",
				"CashOut: Nincs ennyi pénz a fiókban", "CashOut: OK" }, Log());
		}

		[Fact]
		public void BreakingDrawerFeedAndDisplay()
		{
			Fill("_txtDisplayLine1", "Üdvözöljük");
			// Breaking cancels the open receipt, so the second Breaking finds nothing to cancel.
			Click("_btnOpenReceipt", "_btnBreaking", "_btnBreaking", "_btnDrawerOpen", "_btnFeed", "_btnDisplayText");
			Assert.Equal(new[] { "OpenReceipt: OK", "Breaking: OK", "Breaking: Nincs nyitott bizonylat", "DrawerOpen: OK", "PaperFeed: OK",
				"DisplayText: OK" }, Log());
			Assert.Contains("KIJELZŐ: Üdvözöljük", printed.ToString());
		}

		[Fact]
		public void ServiceCommandsSetWhatTheEcrInfoPrints()
		{
			// The reset menu item logs Unblock and clears the open receipt, which lets the next
			// OpenReceipt succeed. The three flags set afterwards show up in the ECR information
			// printout.
			Click("_btnOpenReceipt", "alaphelyzetbeÁllitásToolStripMenuItem", "_btnOpenReceipt", "_btnBreaking", "áFAÁtállásToolStripMenuItem",
				"euroÜzemmódToolStripMenuItem", "fWCsereEngedélyezésToolStripMenuItem", "eCRInformációkNyomtatásaToolStripMenuItem");
			Assert.Equal(new[] { "OpenReceipt: OK", "Unblock: OK", "OpenReceipt: OK", "Breaking: OK", "EnableVATchange: OK", "SwitchToEuro: OK",
				"EnableEcrFwUpdate: OK", "PrintHwSwData: OK" }, Log());
			Assert.Contains("Euro üzemmód: igen\nÁFA átállás engedélyezve: igen\nFW csere engedélyezve: igen", printed.ToString());
		}

		[Fact]
		public void AeeExportStartsForARangeReportsItsStatusAndStops()
		{
			// A range from 7 down to 3 is refused. The same range given as 3 to 7 starts the
			// export.
			Dialog("aEENaplófájlokUSBreStartMentésStartToolStripMenuItem", true, "7", "3");
			Dialog("aEENaplófájlokUSBreStartMentésStartToolStripMenuItem", true, "3", "7");
			bool statusShown = false;
			OnModal(box =>
			{
				statusShown = true;
				box.Close();
			});
			Click("aEENaplófájlokMentésStátuszToolStripMenuItem");
			int status = 0;
			StringBuilder text = new StringBuilder();
			// Reads the status directly after the status menu item has shown its box, while the
			// export is still running.
			NR330.XML2USB_status(ref status, text);
			// The second stop finds no export running and is refused.
			Click("aEENaplófájlokMentésStopToolStripMenuItem", "aEENaplófájlokMentésStopToolStripMenuItem");
			Assert.True(statusShown);
			Assert.Equal("1 mentés fut: 3-7", status + " " + text);
			Assert.Equal(new[] { "XML2USB_start: Hibás tartomány", "XML2USB_start: OK", "XML2USB_status: OK", "XML2USB_cancel: OK",
				"XML2USB_cancel: Nincs futó mentés" }, Log());
		}

		[Fact]
		public void DialogsSendPracticeModeServiceActivityAndApNumber()
		{
			Dialog("gyakorlóÜzemmódToolStripMenuItem", true);
			// An identifier made only of a space counts as missing.
			Dialog("szervizTevékenységToolStripMenuItem", true, " ", "Javítás");
			Dialog("szervizTevékenységToolStripMenuItem", true, "T-01", "Javítás");
			Dialog("aPSzámToolStripMenuItem", true, "12345678");
			// The AP number with a leading letter is accepted and the digits-only one is refused.
			// A cancelled dialog sends nothing, so it adds no log line.
			Dialog("aPSzámToolStripMenuItem", true, "A12345678");
			Dialog("aPSzámToolStripMenuItem", false, "B12345678");
			Click("_btnOpenReceipt");
			// Practice mode can't be switched while a receipt is open. Breaking then cancels that
			// receipt.
			Dialog("gyakorlóÜzemmódToolStripMenuItem", true);
			Click("_btnBreaking", "eCRInformációkNyomtatásaToolStripMenuItem");
			Assert.Equal(new[] { "SetPracticeMode: OK", "ServiceActivity: Hiányzó azonosító", "ServiceActivity: OK", "SetApNumber: Hibás AP szám",
				"SetApNumber: OK", "OpenReceipt: OK", "SetPracticeMode: Már van nyitott bizonylat", "Breaking: OK", "PrintHwSwData: OK" }, Log());
			Assert.Contains("AP szám: A12345678\nGyakorló üzemmód: igen", printed.ToString());
		}

		[Fact]
		public void AutoTesztRunsTheExampleFileWithNoRefusals()
		{
			// The example file is found by climbing four directories up from the test binaries'
			// directory.
			AutoTeszt.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../pelda_teszt.txt"), Field<Label>("lbFolyamat"));
			Assert.Equal("14 parancsból 0 elutasítva.", Field<Label>("lbFolyamat").Text);
			Assert.Contains("Köszönjük a vásárlást!", printed.ToString());
		}

		[Fact]
		public void AutoTesztCountsRefusedLinesAndShowsTheFirst()
		{
			string path = Path.GetTempFileName();
			// Of these five lines, three are refused. The label counts all refusals but quotes
			// only the first refused line, the unknown command SelItem, together with its reason.
			File.WriteAllLines(path, new[] { "OpenReceipt;1", "SelItem;Kenyér;A;;1;db;100;100", "SellItem;Kenyér;A;;2;db;100;300", "GetSubtotal;1", "Breaking" });
			AutoTeszt.Run(path, Field<Label>("lbFolyamat"));
			Assert.Equal("5 parancsból 3 elutasítva. Az első: SelItem;Kenyér;A;;1;db;100;100 - SelItem: ismeretlen parancs", Field<Label>("lbFolyamat").Text);
		}
	}
}
