/*
 * A Windows Forms test panel that drives a cash register through static calls on NR330. Each
 * button or menu handler reads text boxes, makes one NR330 call, and passes the returned (code,
 * text) tuple to Log or Log2, which append the text to richTextBox1. Separate buttons open
 * receipts and invoices, sell items, take the subtotal, close items, pay and close. The form
 * itself enforces no order between these steps; the user decides it by which button is pressed.
 * Several menu items open a modal dialog and log its Result only when it returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace service.Forms
{
	public partial class Teszt : Form
	{
		private List<DataTableItem> data = new List<DataTableItem>();
		/// <summary>
		/// Number of decimal places used when rounding the gross value in SellItem_Click and
		/// _returnGoods_Click. As a field it starts at 0, so rounding is to whole units unless it
		/// is assigned.
		/// </summary>
		private int decs;
		private Tuple<int, string> ret;
		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem tesztToolStripMenuItem;
		private ToolStripMenuItem programozásToolStripMenuItem;
		private ToolStripMenuItem lekérdezésToolStripMenuItem;
		private ToolStripMenuItem speciálisFunkciókToolStripMenuItem;
		private ToolStripMenuItem jelentésekToolStripMenuItem;
		private ToolStripMenuItem autoTesztToolStripMenuItem;
		private ToolStripMenuItem névjegyToolStripMenuItem;
		private ToolStripMenuItem gyakorlóÜzemmódToolStripMenuItem;
		private ToolStripMenuItem szervizTevékenységToolStripMenuItem;
		private ToolStripMenuItem alaphelyzetbeÁllitásToolStripMenuItem;
		private ToolStripMenuItem eCRInformációkNyomtatásaToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem aPSzámToolStripMenuItem;
		private ToolStripMenuItem adószámToolStripMenuItem;
		private ToolStripMenuItem fejlécLáblécToolStripMenuItem;
		private ToolStripMenuItem áFAAdatokToolStripMenuItem;
		private ToolStripMenuItem autoÁFAAdatokToolStripMenuItem;
		private ToolStripMenuItem euróDátumokToolStripMenuItem;
		private ToolStripMenuItem pénzeszközökToolStripMenuItem;
		private ToolStripMenuItem megszemélyesitésToolStripMenuItem;
		private ToolStripMenuItem adattáblaToolStripMenuItem;
		private ToolStripMenuItem rendszeropciókToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem dátumÉsIdőToolStripMenuItem;
		private ToolStripMenuItem utolsóHibakódTörléseToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem aPSzámToolStripMenuItem1;
		private ToolStripMenuItem adószámToolStripMenuItem1;
		private ToolStripMenuItem fejlécLáblécToolStripMenuItem1;
		private ToolStripMenuItem áFAAdatokToolStripMenuItem1;
		private ToolStripMenuItem autoÁFAAdatokToolStripMenuItem1;
		private ToolStripMenuItem euróDátumokToolStripMenuItem1;
		private ToolStripMenuItem pénzeszközökToolStripMenuItem1;
		private ToolStripMenuItem státuszToolStripMenuItem;
		private ToolStripMenuItem regiszterekToolStripMenuItem;
		private ToolStripMenuItem adattáblaToolStripMenuItem1;
		private ToolStripMenuItem rendszeropciókToolStripMenuItem1;
		private ToolStripMenuItem dátumÉsIdőToolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem utolsóHibaKódjaToolStripMenuItem;
		private ToolStripMenuItem áFAÁtállásToolStripMenuItem;
		private ToolStripMenuItem euroÜzemmódToolStripMenuItem;
		private ToolStripMenuItem fWCsereEngedélyezésToolStripMenuItem;
		private ToolStripMenuItem aEENaplófájlokUSBreStartMentésStartToolStripMenuItem;
		private ToolStripMenuItem aEENaplófájlokMentésStátuszToolStripMenuItem;
		private ToolStripMenuItem aEENaplófájlokMentésStopToolStripMenuItem;
		private RichTextBox richTextBox1;
		private GroupBox groupBox10;
		private Button _btnDisplayText;
		private TextBox _txtDisplayLine2;
		private TextBox _txtDisplayLine1;
		private GroupBox groupBox13;
		private Button button8;
		private Button button7;
		private TextBox _txtErtek_Kedv_Out;
		private Label label37;
		private TextBox _txtErtek_kedv;
		private Label label36;
		private TextBox _txtAfaAlcsop_Kedv;
		private CheckBox Subtotal;
		private CheckBox _cbPercentage;
		private Label label35;
		private GroupBox groupBox9;
		private Button button6;
		private TextBox textBox4;
		private GroupBox _groupBoxItem;
		private Button _returnGoods;
		private TextBox _txtAfaAlcsoport;
		private Button SellItem;
		private TextBox _txtBValue;
		private Label label9;
		private TextBox _txtUnitPrice;
		private Label label8;
		private TextBox _txtQUnit;
		private Label label7;
		private TextBox _txtQuantity;
		private Label label6;
		private Label label5;
		private TextBox _txtTariff;
		private Label label4;
		private TextBox _txtDesc;
		private Label label3;
		private GroupBox groupBox5;
		private TextBox _txtReason;
		private Label label25;
		private TextBox _txtOriginalData;
		private Label label22;
		private TextBox _txtOriginalDate;
		private Label label21;
		private TextBox _txtaddress2;
		private Label label20;
		private TextBox _txtaddress1;
		private Label label19;
		private TextBox _txtName2;
		private Label label18;
		private TextBox _txtName1;
		private Label label17;
		private TextBox _txtTkari;
		private Label label16;
		private Label label1;
		private TextBox textBox3;
		private Button button19;
		private TextBox textBox11;
		private Button _btnPenzBe;
		private Button _btnPenzKi;
		private Label label23;
		private Label label24;
		private TextBox textBox1;
		private GroupBox groupBox3;
		private Button _bntCloseItems;
		private Button _btnGetSubtotal;
		private TextBox _txtSubtotal;
		private TextBox textBox2;
		private Label label2;
		private TextBox textBoxPaymentType;
		private Button button2;
		private Button _btnPay;
		private TextBox _txtMegfennmarado;
		private Label label14;
		private TextBox _txtOsszeg;
		private Label label13;
		private Label label12;
		private Button _btnFeed;
		private ToolStripMenuItem napzárásToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem pénztárjelentésToolStripMenuItem;
		private GroupBox groupBox1;
		private CheckBox checkBox1;
		private ToolStripMenuItem kapcsolódásAzECRhezToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator7;
		private ProgressBar progressBar1;
		private Label label10;
		private ToolStripMenuItem névjegyToolStripMenuItem1;
		private ToolStripMenuItem súgóToolStripMenuItem;
		private ToolStripMenuItem pénztárgépBlokkolásaToolStripMenuItem;
		private ToolStripMenuItem pénztárosToolStripMenuItem;
		private ToolStripMenuItem bekijelentekzésToolStripMenuItem;
		private ToolStripMenuItem beállításokToolStripMenuItem;
		private ToolStripMenuItem kijelentkezésToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator8;
		private GroupBox groupBox2;
		private Button button5;
		private TextBox textBox5;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripMenuItem fMListaToolStripMenuItem;
		private TextBox txtCode;
		private Label lbDeptPlu;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem setDepartmentToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem departmentToolStripMenuItem;
		private ToolStripMenuItem getSetupToolStripMenuItem;
		private Button button11;
		private RadioButton rBtnPlu;
		private RadioButton rBtnDept;
		private Button button13;
		private Button button12;
		private ToolStripMenuItem pLUToolStripMenuItem;
		private ToolStripMenuItem programmingToolStripMenuItem;
		private ToolStripMenuItem saveAllPLUToolStripMenuItem;
		private ToolStripMenuItem loadAllToolStripMenuItem;
		private Label lbFolyamat;
		private ToolStripMenuItem programmingToolStripMenuItem1;
		private ToolStripMenuItem saveAllToFileToolStripMenuItem;
		private ToolStripMenuItem loadFileToECRToolStripMenuItem;
		private ToolStripMenuItem deletePLUToolStripMenuItem;
		private ToolStripMenuItem programmingToolStripMenuItem2;
		private ToolStripMenuItem saveAllDeptToFileToolStripMenuItem1;
		private ToolStripMenuItem loadFileToECRToolStripMenuItem1;
		private ToolStripMenuItem pLUX1ToolStripMenuItem;
		private ToolStripMenuItem pLUZ1ToolStripMenuItem;
		private ToolStripMenuItem pLUZ2ToolStripMenuItem;
		private ToolStripMenuItem pLUX2ToolStripMenuItem;
		private ToolStripMenuItem deptX1ToolStripMenuItem;
		private ToolStripMenuItem deptX2ToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem loadCertificateToolStripMenuItem;
		private GroupBox gBOpenReceipt;
		private Button _btnOpenReceipt;
		private Button _btnOpenInvoice;
		private Button _btnOpenStornoReceipt;
		private Button _btnOpenReturnReceipt;
		private Button button9;
		private Button _btnOpenEmptiesReceipt;
		private GroupBox gBCloseReceipt;
		private Button _btnCloseReceipt;
		private Button _btnCloseReturnReceipt;
		private Button _btnCloseStornoReceipt;
		private Button _btnCloseInvoice;
		private Button _btnDrawerOpen;
		private Button _btnBreaking;
		private Button _btnCloseEmptiesReceipt;
		private Button button10;
		private ToolStripMenuItem gyártásToolStripMenuItem;
		private ToolStripMenuItem kapcsolódásToolStripMenuItem;
		private ToolStripMenuItem fejlécProgramozásToolStripMenuItem;
		private ToolStripMenuItem placeOfBusinessIDToolStripMenuItem;
		private ToolStripMenuItem tesztIndításaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem részletesToolStripMenuItem;
		private ToolStripMenuItem tanúsítványBetöltésToolStripMenuItem;
		private ToolStripMenuItem mACCímBetöltésToolStripMenuItem;
		private ToolStripMenuItem hWInfoNyomtatásToolStripMenuItem;
		private ToolStripMenuItem mintanyugtaNyomtatásToolStripMenuItem;
		private ToolStripMenuItem termelőiKörnyezetVáltásToolStripMenuItem;
		private ToolStripMenuItem dátumBeaééToolStripMenuItem;
		private ToolStripMenuItem clearCertToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem setCrosslinkModeToolStripMenuItem;
		private ToolStripMenuItem setFixIPAdresstoCrosslinkConnectionToolStripMenuItem;
		private ToolStripMenuItem restoreNetworkSettingsToolStripMenuItem;
		private ToolStripMenuItem switchingEnvironmentToolStripMenuItem;
		private ToolStripMenuItem cashierToolStripMenuItem;
		private ToolStripMenuItem csoportToolStripMenuItem;
		private ToolStripMenuItem vállalkozásBeállításaToolStripMenuItem;
		private ToolStripMenuItem rendszeropciókToolStripMenuItem2;
		private ToolStripMenuItem tizedesjegyekToolStripMenuItem;
		private ToolStripMenuItem AdvertisementtoolStripMenuItem;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TextBox textBox8;
		private Label label26;
		private TextBox textBox7;
		private Label label15;
		private TextBox textBox6;
		private Label label11;
		private Label label28;
		private TextBox textBox9;
		private Label label27;
		private Button button15;
		private Button button14;
		private Button button17;
		private Button button16;
		private TextBox textBox12;
		private TextBox textBox10;
		private ToolStripMenuItem mennyiségiEgységToolStripMenuItem;
		private ToolStripMenuItem checkEJFilesToolStripMenuItem;
		private Button _btnClearLastError;
		private ToolStripMenuItem verifycationEJFilesANAFToolStripMenuItem;

		/// <summary>
		/// Win32 import that writes the short 8.3 form of path into shortPath, up to
		/// shortPathLength characters, and returns the length. SetLastError lets callers read the
		/// error code through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern int GetShortPathName(string path, StringBuilder shortPath, int shortPathLength);

		/// <summary>
		/// InitializeComponent creates and wires all the controls declared above, so no handler may
		/// run before it.
		/// </summary>
		public Teszt()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only Item2 is written, followed by a newline. The status code in Item1 is dropped, so
		/// callers that must branch on success use Log2 instead.
		/// </summary>
		private void Log(Tuple<int, string> data)
		{
			richTextBox1.AppendText(data.Item2 + "\n");
			// Brings the caret, and with it the line just appended, into view in the log box.
			richTextBox1.ScrollToCaret();
		}

		/// <summary>
		/// Same output as Log, but it returns the tuple unchanged so the caller can test Item1
		/// after logging, as the save-status handler does.
		/// </summary>
		private Tuple<int, string> Log2(Tuple<int, string> data)
		{
			richTextBox1.AppendText(data.Item2 + "\n");
			richTextBox1.ScrollToCaret();
			return data;
		}

		private void _btnOpenReceipt_Click(object sender, EventArgs e)
		{
			Log(NR330.OpenReceipt(_txtTkari.Text));
		}

		private void SellItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The '.' to ',' replace lets either separator be typed. It assumes the current
				// culture uses a comma as its decimal separator; under a culture with a point, the
				// comma is read as a group separator instead.
				decimal quantity = decimal.Parse(_txtQuantity.Text.Replace('.', ','));
				// Forces the sign from checkBox1: checked makes the quantity negative, unchecked
				// makes it positive. The text box is rewritten, so the parse below and
				// NR330.SellItem both see the signed value. For example, "2" with the box checked
				// becomes "-2", and "-3" with it unchecked becomes "3".
				if (checkBox1.Checked)
				{
					if (quantity > 0m)
					{
						_txtQuantity.Text = decimal.Negate(quantity).ToString();
					}
				}
				else if (quantity < 0m)
				{
					_txtQuantity.Text = decimal.Negate(quantity).ToString();
				}
			}
			catch
			{
				MessageBox.Show(Languages.GetString("Main_Mess_QuantityNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				// The gross value is quantity × unit price rounded to decs places, and it
				// overwrites whatever the user typed in _txtBValue. With decs 0, 1,5 × 199 = 298,5
				// becomes 298, because Math.Round defaults to rounding half to even.
				_txtBValue.Text = Math.Round(decimal.Parse(_txtQuantity.Text.Replace('.', ',')) * decimal.Parse(_txtUnitPrice.Text.Replace('.', ',')), decs).ToString();
			}
			catch
			{
				MessageBox.Show(Languages.GetString("Main_Mess_QuantityUnitpriceNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Every value goes over as text. Quantity and value carry the current culture's
			// formatting from the ToString calls above.
			Log(NR330.SellItem(_txtDesc.Text, _txtTariff.Text, _txtAfaAlcsoport.Text, _txtQuantity.Text, _txtQUnit.Text, _txtUnitPrice.Text, _txtBValue.Text));
		}

		private void _btnGetSubtotal_Click(object sender, EventArgs e)
		{
			// The 100-character buffer is filled by GetSubtotal, and its text is copied into
			// _txtSubtotal.
			StringBuilder subtotal = new StringBuilder(100);
			Log(NR330.GetSubtotal(subtotal));
			_txtSubtotal.Text = subtotal.ToString();
		}

		private void _bntCloseItems_Click(object sender, EventArgs e)
		{
			// Sends whatever _txtSubtotal holds at the moment, normally the value placed there by
			// _btnGetSubtotal_Click. The text is not checked here.
			Log(NR330.CloseItems(_txtSubtotal.Text));
		}

		private void _btnPay_Click(object sender, EventArgs e)
		{
			int payType;
			// Only the payment type is validated as an integer. The amount in _txtOsszeg goes to
			// NR330.Pay as raw text.
			if (!int.TryParse(textBoxPaymentType.Text, out payType))
			{
				MessageBox.Show(Languages.GetString("Main_Mess_PaymentNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder remaining = new StringBuilder(100);
			// The third argument is 0 here, while button2_Click passes 255 with the same other
			// inputs. The first buffer's contents are not read after the call.
			Log(NR330.Pay(_txtOsszeg.Text, payType, 0, stringBuilder, remaining));
			// Shows the remaining amount that Pay wrote into the second buffer.
			_txtMegfennmarado.Text = remaining.ToString();
		}

		private void _btnCloseReceipt_Click(object sender, EventArgs e)
		{
			// Both buffers are handed to the device call, but neither is read afterwards; only the
			// logged message reaches the user.
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			Log(NR330.CloseReceipt(stringBuilder, stringBuilder2));
		}

		private void _btnOpenInvoice_Click(object sender, EventArgs e)
		{
			// Name and address lines are passed as typed, with no checks.
			Log(NR330.OpenInvoice(_txtName1.Text, _txtName2.Text, _txtaddress1.Text, _txtaddress2.Text));
		}

		private void _btnCloseInvoice_Click(object sender, EventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			Log(NR330.CloseInvoice(stringBuilder, stringBuilder2));
		}

		private void _btnOpenStornoReceipt_Click(object sender, EventArgs e)
		{
			// The original date and data fields are shared with _btnOpenReturnReceipt_Click.
			Log(NR330.OpenStornoReceipt(_txtOriginalDate.Text, _txtOriginalData.Text));
		}

		private void _btnEmptiesReceipt_Click(object sender, EventArgs e)
		{
			Log(NR330.OpenEmptiesReceipt());
		}

		/// <summary>
		/// Uses the same quantity sign rule and gross value calculation as SellItem_Click, but it
		/// sends the item through NR330.SellDept. There the code from txtCode replaces the
		/// _txtAfaAlcsoport value that SellItem_Click sends.
		/// </summary>
		private void _returnGoods_Click(object sender, EventArgs e)
		{
			decimal quantity;
			try
			{
				quantity = decimal.Parse(_txtQuantity.Text.Replace('.', ','));
				if (checkBox1.Checked)
				{
					if (quantity > 0m)
					{
						_txtQuantity.Text = decimal.Negate(quantity).ToString();
					}
				}
				else if (quantity < 0m)
				{
					// An unchecked checkBox1 turns a negative quantity positive, so "-1" is sent
					// as "1".
					_txtQuantity.Text = decimal.Negate(quantity).ToString();
				}
			}
			catch
			{
				MessageBox.Show(Languages.GetString("Main_Mess_QuantityNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				_txtBValue.Text = Math.Round(decimal.Parse(_txtQuantity.Text.Replace('.', ',')) * decimal.Parse(_txtUnitPrice.Text.Replace('.', ',')), decs).ToString();
			}
			catch
			{
				MessageBox.Show(Languages.GetString("Main_Mess_QuantityUnitpriceNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// The type is 1 when rBtnPlu is checked and 0 in every other case, including when
			// neither radio button is checked.
			short type = 0;
			if (rBtnPlu.Checked)
				type = 1;
			Log(NR330.SellDept(type, _txtDesc.Text, _txtTariff.Text, txtCode.Text, _txtQuantity.Text, _txtQUnit.Text, _txtUnitPrice.Text, _txtBValue.Text));
		}

		private void _btnNapnyitas_Click(object sender, EventArgs e)
		{
			// textBox3 is also the first argument of CashIn and CashOut, so one field serves all
			// three calls.
			Log(NR330.DayOpen(textBox3.Text));
		}

		private void _btnPenzKi_Click(object sender, EventArgs e)
		{
			int penztipus;
			// textBox11 must hold an integer type. The amount in textBox1 is passed unparsed.
			if (int.TryParse(textBox11.Text, out penztipus))
			{
				// These 30-character buffers are filled by the call, but their contents are not
				// shown or logged.
				StringBuilder statlista = new StringBuilder(30);
				StringBuilder riport = new StringBuilder(30);
				Log(NR330.CashOut(textBox3.Text, penztipus, textBox1.Text, statlista, riport));
			}
			else
			{
				// An invalid type only shows a message; nothing is sent to the device.
				MessageBox.Show(Languages.GetString("Main_Mess_PaymentNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void _btnPenzBe_Click(object sender, EventArgs e)
		{
			int penztipus;
			// Same inputs and validation as _btnPenzKi_Click, differing only in calling CashIn.
			if (int.TryParse(textBox11.Text, out penztipus))
			{
				StringBuilder statlista = new StringBuilder(30);
				StringBuilder riport = new StringBuilder(30);
				Log(NR330.CashIn(textBox3.Text, penztipus, textBox1.Text, statlista, riport));
			}
			else
			{
				MessageBox.Show(Languages.GetString("Main_Mess_PaymentNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void _btnOpenReturnReceipt_Click(object sender, EventArgs e)
		{
			Log(NR330.OpenReturnReceipt(_txtOriginalDate.Text, _txtOriginalData.Text));
		}

		private void _btnCloseStornoReceipt_Click(object sender, EventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			// _txtReason supplies the reason for the storno close. The closing for return receipts
			// in _btnCloseReturnReceipt_Click uses the same field.
			Log(NR330.CloseStornoReceipt(_txtReason.Text, stringBuilder, stringBuilder2));
		}

		private void _btnCloseReturnReceipt_Click(object sender, EventArgs e)
		{
			// Both output buffers are left unread, as in the other close handlers.
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			Log(NR330.CloseReturnReceipt(_txtReason.Text, stringBuilder, stringBuilder2));
		}

		private void _btnCloseEmptiesReceipt_Click(object sender, EventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			Log(NR330.CloseEmptiesReceipt(stringBuilder, stringBuilder2));
		}

		private void button6_Click(object sender, EventArgs e)
		{
			// Sends the free text from textBox4 unchanged.
			Log(NR330.NotePrint(textBox4.Text));
		}

		private void _btnBreaking_Click(object sender, EventArgs e)
		{
			Log(NR330.Breaking());
		}

		private void _btnDisplayText_Click(object sender, EventArgs e)
		{
			Log(NR330.DisplayText(_txtDisplayLine1.Text, _txtDisplayLine2.Text));
		}

		private void _btnDrawerOpen_Click(object sender, EventArgs e)
		{
			Log(NR330.DrawerOpen());
		}

		/// <summary>
		/// Percentage mode comes from _cbPercentage and subtotal mode from the Subtotal check box.
		/// The device's answer replaces the text in _txtErtek_Kedv_Out.
		/// </summary>
		private void button7_Click(object sender, EventArgs e)
		{
			StringBuilder outstring = new StringBuilder(100);
			Log(NR330.Discount(_cbPercentage.Checked, Subtotal.Checked, _txtAfaAlcsop_Kedv.Text, _txtErtek_kedv.Text, outstring));
			_txtErtek_Kedv_Out.Text = outstring.ToString();
		}

		/// <summary>
		/// Takes the same inputs and writes to the same output box as button7_Click, but calls
		/// Surcharge instead of Discount.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			StringBuilder outstring = new StringBuilder(100);
			Log(NR330.Surcharge(_cbPercentage.Checked, Subtotal.Checked, _txtAfaAlcsop_Kedv.Text, _txtErtek_kedv.Text, outstring));
			_txtErtek_Kedv_Out.Text = outstring.ToString();
		}

		/// <summary>
		/// Validates the payment type like _btnPay_Click, then sends a fixed amount of "0" with 255
		/// as the third argument instead of the _txtOsszeg amount and 0.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			int payType;
			if (!int.TryParse(textBoxPaymentType.Text, out payType))
			{
				MessageBox.Show(Languages.GetString("Main_Mess_PaymentNotValid"), Languages.GetString("Mess_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder remaining = new StringBuilder(100);
			Log(NR330.Pay("0", payType, 255, stringBuilder, remaining));
			_txtMegfennmarado.Text = remaining.ToString();
		}

		private void button9_Click(object sender, EventArgs e)
		{
			// Starts a receipt through OpenNonFiscalReceipt, with no inputs from the form.
			Log(NR330.OpenNonFiscalReceipt());
		}

		private void button10_Click(object sender, EventArgs e)
		{
			// Output buffers are passed but not read, as with the other close calls.
			StringBuilder stringBuilder = new StringBuilder(100);
			StringBuilder stringBuilder2 = new StringBuilder(100);
			Log(NR330.CloseNonFiscalReceipt(stringBuilder, stringBuilder2));
		}

		/// <summary>
		/// Makes the same call with the same two lines as _btnDisplayText_Click.
		/// </summary>
		private void _btnDisplayText_Click_1(object sender, EventArgs e)
		{
			Log(NR330.DisplayText(_txtDisplayLine1.Text, _txtDisplayLine2.Text));
		}

		private void _btnFeed_Click_1(object sender, EventArgs e)
		{
			Log(NR330.PaperFeed());
		}

		/// <summary>
		/// Has no body, so clicking this item does nothing.
		/// </summary>
		private void névjegyToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void autoTesztToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// lbFolyamat is passed by ref, so OpenTesztFile can both update the label and replace
			// the field's reference.
			AutoTeszt.OpenTesztFile(ref lbFolyamat);
		}

		private void aEENaplófájlokUSBreStartMentésStartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A modal dialog that reports its outcome through Result. That value is logged only
			// when the dialog closes with OK.
			usbrementes usbrementes = new usbrementes();
			usbrementes.ShowDialog();
			if (usbrementes.DialogResult == DialogResult.OK)
			{
				Log(usbrementes.Result);
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// explicitly.
			usbrementes.Dispose();
		}

		private void aEENaplófájlokMentésStátuszToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int statusCode = 0;
			// The 1024-character buffer receives the status text, while statusCode is updated
			// through ref.
			StringBuilder statusText = new StringBuilder(1024);
			Tuple<int, string> tuple = Log2(NR330.XML2USB_status(ref statusCode, statusText));
			// The message box appears only when the call returns code 0. Any other code is just
			// logged by Log2.
			if (tuple.Item1 == 0)
			{
				MessageBox.Show(Languages.GetString("Main_Mess_SavingStatus") + ": " + statusCode.ToString() + " (" + statusText + ")");
			}
		}

		private void aEENaplófájlokMentésStopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Sends XML2USB_cancel with no inputs; only the returned message is logged.
			Log(NR330.XML2USB_cancel());
		}

		private void áFAÁtállásToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Calls EnableVATchange with no inputs and logs only the returned text.
			Log(NR330.EnableVATchange());
		}

		private void euroÜzemmódToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Calls SwitchToEuro, which takes no parameters; the form shows no confirmation before
			// sending it.
			Log(NR330.SwitchToEuro());
		}

		private void fWCsereEngedélyezésToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Calls EnableEcrFwUpdate with no inputs and logs its message.
			Log(NR330.EnableEcrFwUpdate());
		}

		private void gyakorlóÜzemmódToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Follows the same modal pattern: log Result only on OK, then dispose.
			gyakorlomod gyakorlomod = new gyakorlomod();
			gyakorlomod.ShowDialog();
			if (gyakorlomod.DialogResult == DialogResult.OK)
			{
				Log(gyakorlomod.Result);
			}
			gyakorlomod.Dispose();
		}

		private void szervizTevékenységToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shown modally. Result is logged only on OK, and the dialog is always disposed
			// afterwards.
			SzervizesTevekenyseg szervizesTevekenyseg = new SzervizesTevekenyseg();
			szervizesTevekenyseg.ShowDialog();
			if (szervizesTevekenyseg.DialogResult == DialogResult.OK)
			{
				Log(szervizesTevekenyseg.Result);
			}
			szervizesTevekenyseg.Dispose();
		}

		private void alaphelyzetbeÁllitásToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Calls NR330.Unblock with no inputs and logs its message.
			Log(NR330.Unblock());
		}

		private void eCRInformációkNyomtatásaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Calls PrintHwSwData; only the returned text reaches the log.
			Log(NR330.PrintHwSwData());
		}

		private void aPSzámToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Uses the same modal pattern: Result is logged only on OK, and Dispose runs whatever
			// the result.
			APszamprogramozas aPszamprogramozas = new APszamprogramozas();
			aPszamprogramozas.ShowDialog();
			if (aPszamprogramozas.DialogResult == DialogResult.OK)
			{
				Log(aPszamprogramozas.Result);
			}
			aPszamprogramozas.Dispose();
		}
	}
}
