// Stand-in for the cash register device and its driver: no register is attached here. It keeps the
// register's state in memory, answers each command with a result code computed from what it is sent,
// and writes what the register would print to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace service
{
	internal static class CashRegister
	{
		private const int Ok = 0, NoDocument = 1, DocumentOpen = 2, WrongDocument = 3, BadNumber = 4, BadGrossValue = 5,
			NoItem = 6, BadSubtotal = 7, ItemsNotClosed = 8, LeftToPay = 9, UnknownOriginal = 10, DayAlreadyOpen = 11,
			DayNotOpen = 12, NotEnoughCash = 13, NoExport = 14, BadRange = 15, NoIdentifier = 16, BadApNumber = 17;

		private static readonly string[] texts =
		{
			"OK", "Nincs nyitott bizonylat", "Már van nyitott bizonylat", "Ebben a bizonylatban nem lehetséges",
			"Hibás szám", "A bruttó érték nem egyezik", "Nincs tétel", "A részösszeg nem egyezik", "A tételek nincsenek lezárva",
			"Fizetendő összeg maradt", "Nincs ilyen eredeti nyugta", "A nap már nyitva van", "A nap nincs nyitva",
			"Nincs ennyi pénz a fiókban", "Nincs futó mentés", "Hibás tartomány", "Hiányzó azonosító", "Hibás AP szám"
		};

		private enum Document { None, Receipt, Invoice, Storno, Return, Empties, NonFiscal }

		private static readonly CultureInfo hungarian = new CultureInfo("hu-HU");
		private static readonly HashSet<string> closedReceipts = new HashSet<string>();
		private static readonly Dictionary<int, decimal> drawer = new Dictionary<int, decimal>();
		private static Document document;
		private static decimal total, paid;
		private static decimal? lastItem;
		private static bool itemsClosed, dayOpen, vatChange, euro, fwUpdate, practice;
		private static int lastNumber;
		private static string apNumber = "", export;

		public static string Text(int code)
		{
			return texts[code];
		}

		private static void Print(string line)
		{
			Console.WriteLine(line);
		}

		private static bool Number(string text, out decimal value)
		{
			return decimal.TryParse(text, NumberStyles.Number, hungarian, out value);
		}

		private static int Open(Document type, string header)
		{
			if (document != Document.None)
				return DocumentOpen;
			document = type;
			total = paid = 0;
			lastItem = null;
			itemsClosed = false;
			Print(header);
			return Ok;
		}

		private static int OpenCorrection(Document type, string header, string date, string number)
		{
			if (!closedReceipts.Contains(date + " " + number))
				return UnknownOriginal;
			return Open(type, header + " (eredeti: " + date + " " + number + ")");
		}

		/// <summary>
		/// Closes the open document of the given type once nothing is left to pay, and gives it the
		/// next number; the number goes into the first buffer and the date into the second.
		/// </summary>
		private static int Close(Document type, string footer, StringBuilder number, StringBuilder date)
		{
			if (document == Document.None)
				return NoDocument;
			if (document != type)
				return WrongDocument;
			if (paid < total)
				return LeftToPay;
			string today = DateTime.Now.ToString("yyyy.MM.dd");
			number.Append(++lastNumber);
			date.Append(today);
			if (type == Document.Receipt)
				closedReceipts.Add(today + " " + lastNumber);
			document = Document.None;
			Print(footer + " " + lastNumber + " " + today);
			return Ok;
		}

		/// <summary>Items, subtotals and payments need an open document other than a non-fiscal one.</summary>
		private static int FiscalDocument()
		{
			if (document == Document.None)
				return NoDocument;
			return document == Document.NonFiscal ? WrongDocument : Ok;
		}

		private static int Sell(string name, string tariff, string quantity, string unit, string unitPrice, string grossValue)
		{
			decimal q, p, value;
			int state = FiscalDocument();
			if (state != Ok)
				return state;
			if (!Number(quantity, out q) || !Number(unitPrice, out p) || !Number(grossValue, out value))
				return BadNumber;
			if (Math.Round(q * p) != value)
				return BadGrossValue;
			total += value;
			lastItem = value;
			Print(name + " " + quantity + " " + unit + " x " + unitPrice + " = " + grossValue + " " + tariff);
			return Ok;
		}

		private static int Adjust(int sign, string name, bool percentage, bool subtotal, string value, StringBuilder amountText)
		{
			decimal v;
			int state = FiscalDocument();
			if (state != Ok)
				return state;
			if (!Number(value, out v))
				return BadNumber;
			if (!subtotal && lastItem == null)
				return NoItem;
			decimal amount = percentage ? Math.Round((subtotal ? total : lastItem.Value) * v / 100) : v;
			total += sign * amount;
			amountText.Append(amount.ToString(hungarian));
			Print(name + " " + amount.ToString(hungarian));
			return Ok;
		}

		private static int Cash(int sign, string cashier, int type, string amount, StringBuilder report)
		{
			decimal a, held;
			if (!dayOpen)
				return DayNotOpen;
			if (!Number(amount, out a))
				return BadNumber;
			drawer.TryGetValue(type, out held);
			if (held + sign * a < 0)
				return NotEnoughCash;
			drawer[type] = held + sign * a;
			report.Append(drawer[type].ToString(hungarian));
			Print((sign > 0 ? "PÉNZ BE " : "PÉNZ KI ") + type + ": " + amount + " (" + cashier + ")");
			return Ok;
		}

		private static int Set(ref bool setting, bool value, string line)
		{
			setting = value;
			Print(line);
			return Ok;
		}

		public static int OpenReceipt(string parameter)
		{
			return Open(Document.Receipt, "NYUGTA " + parameter);
		}

		public static int OpenInvoice(string name1, string name2, string address1, string address2)
		{
			return Open(Document.Invoice, "SZÁMLA\n" + name1 + " " + name2 + "\n" + address1 + " " + address2);
		}

		public static int OpenStornoReceipt(string originalDate, string originalNumber)
		{
			return OpenCorrection(Document.Storno, "SZTORNÓ NYUGTA", originalDate, originalNumber);
		}

		public static int OpenReturnReceipt(string originalDate, string originalNumber)
		{
			return OpenCorrection(Document.Return, "VISSZÁRU NYUGTA", originalDate, originalNumber);
		}

		public static int OpenEmptiesReceipt()
		{
			return Open(Document.Empties, "GÖNGYÖLEG NYUGTA");
		}

		public static int OpenNonFiscalReceipt()
		{
			return Open(Document.NonFiscal, "NEM FISKÁLIS BIZONYLAT");
		}

		public static int SellItem(string description, string tariff, string vatSubgroup, string quantity, string unit, string unitPrice, string grossValue)
		{
			return Sell(description, tariff, quantity, unit, unitPrice, grossValue);
		}

		public static int SellDept(short type, string description, string tariff, string code, string quantity, string unit, string unitPrice, string grossValue)
		{
			return Sell((type == 1 ? "PLU " : "GYŰJTŐ ") + code + " " + description, tariff, quantity, unit, unitPrice, grossValue);
		}

		public static int GetSubtotal(StringBuilder subtotal)
		{
			int state = FiscalDocument();
			if (state != Ok)
				return state;
			subtotal.Append(total.ToString(hungarian));
			Print("RÉSZÖSSZEG " + subtotal);
			return Ok;
		}

		public static int Discount(bool percentage, bool subtotal, string vatSubgroup, string value, StringBuilder amount)
		{
			return Adjust(-1, "ENGEDMÉNY", percentage, subtotal, value, amount);
		}

		public static int Surcharge(bool percentage, bool subtotal, string vatSubgroup, string value, StringBuilder amount)
		{
			return Adjust(1, "FELÁR", percentage, subtotal, value, amount);
		}

		public static int CloseItems(string subtotal)
		{
			decimal value;
			int state = FiscalDocument();
			if (state != Ok)
				return state;
			if (!Number(subtotal, out value))
				return BadNumber;
			if (value != total)
				return BadSubtotal;
			itemsClosed = true;
			Print("ÖSSZESEN " + subtotal);
			return Ok;
		}

		/// <summary>
		/// Pays an amount with a payment type; 255 as mode pays all that remains. The change goes into
		/// the first buffer, the amount still to pay into the second.
		/// </summary>
		public static int Pay(string amount, int payType, int mode, StringBuilder change, StringBuilder remaining)
		{
			decimal a = Math.Max(0, total - paid);
			int state = FiscalDocument();
			if (state != Ok)
				return state;
			if (!itemsClosed)
				return ItemsNotClosed;
			if (mode != 255 && !Number(amount, out a))
				return BadNumber;
			paid += a;
			change.Append(Math.Max(0, paid - total).ToString(hungarian));
			remaining.Append(Math.Max(0, total - paid).ToString(hungarian));
			Print("FIZETÉS (" + payType + ") " + a.ToString(hungarian));
			return Ok;
		}

		public static int CloseReceipt(StringBuilder number, StringBuilder date)
		{
			return Close(Document.Receipt, "NYUGTA SZÁMA", number, date);
		}

		public static int CloseInvoice(StringBuilder number, StringBuilder date)
		{
			return Close(Document.Invoice, "SZÁMLA SZÁMA", number, date);
		}

		public static int CloseStornoReceipt(string reason, StringBuilder number, StringBuilder date)
		{
			return Close(Document.Storno, "SZTORNÓ OKA: " + reason + "\nSZTORNÓ SZÁMA", number, date);
		}

		public static int CloseReturnReceipt(string reason, StringBuilder number, StringBuilder date)
		{
			return Close(Document.Return, "VISSZÁRU OKA: " + reason + "\nVISSZÁRU SZÁMA", number, date);
		}

		public static int CloseEmptiesReceipt(StringBuilder number, StringBuilder date)
		{
			return Close(Document.Empties, "GÖNGYÖLEG SZÁMA", number, date);
		}

		public static int CloseNonFiscalReceipt(StringBuilder number, StringBuilder date)
		{
			return Close(Document.NonFiscal, "BIZONYLAT SZÁMA", number, date);
		}

		public static int NotePrint(string text)
		{
			if (document == Document.None)
				return NoDocument;
			if (document != Document.NonFiscal)
				return WrongDocument;
			Print(text);
			return Ok;
		}

		public static int Breaking()
		{
			if (document == Document.None)
				return NoDocument;
			document = Document.None;
			Print("BIZONYLAT MEGSZAKÍTVA");
			return Ok;
		}

		public static int Unblock()
		{
			document = Document.None;
			Print("ALAPHELYZET");
			return Ok;
		}

		public static int DisplayText(string line1, string line2)
		{
			Print("KIJELZŐ: " + line1 + " | " + line2);
			return Ok;
		}

		public static int DrawerOpen()
		{
			Print("FIÓK NYITVA");
			return Ok;
		}

		public static int PaperFeed()
		{
			Print("");
			return Ok;
		}

		public static int DayOpen(string cashier)
		{
			if (dayOpen)
				return DayAlreadyOpen;
			dayOpen = true;
			Print("NAPNYITÁS " + cashier);
			return Ok;
		}

		public static int CashIn(string cashier, int type, string amount, StringBuilder statusList, StringBuilder report)
		{
			return Cash(1, cashier, type, amount, report);
		}

		public static int CashOut(string cashier, int type, string amount, StringBuilder statusList, StringBuilder report)
		{
			return Cash(-1, cashier, type, amount, report);
		}

		public static int XML2USB_start(string from, string to)
		{
			int first, last;
			if (!int.TryParse(from, out first) || !int.TryParse(to, out last) || first > last)
				return BadRange;
			export = first + "-" + last;
			Print("AEE MENTÉS USB-RE: " + export);
			return Ok;
		}

		/// <summary>Status 1 and the range while an export runs, else 0.</summary>
		public static int XML2USB_status(ref int status, StringBuilder text)
		{
			status = export == null ? 0 : 1;
			text.Append(export == null ? "nincs futó mentés" : "mentés fut: " + export);
			return Ok;
		}

		public static int XML2USB_cancel()
		{
			if (export == null)
				return NoExport;
			export = null;
			Print("AEE MENTÉS LEÁLLÍTVA");
			return Ok;
		}

		public static int EnableVATchange()
		{
			return Set(ref vatChange, true, "ÁFA ÁTÁLLÁS ENGEDÉLYEZVE");
		}

		public static int SwitchToEuro()
		{
			return Set(ref euro, true, "EURO ÜZEMMÓD");
		}

		public static int EnableEcrFwUpdate()
		{
			return Set(ref fwUpdate, true, "FW CSERE ENGEDÉLYEZVE");
		}

		public static int SetPracticeMode(bool on)
		{
			if (document != Document.None)
				return DocumentOpen;
			return Set(ref practice, on, "GYAKORLÓ ÜZEMMÓD " + (on ? "BE" : "KI"));
		}

		public static int ServiceActivity(string technician, string activity)
		{
			if (string.IsNullOrWhiteSpace(technician))
				return NoIdentifier;
			Print("SZERVIZ TEVÉKENYSÉG " + DateTime.Now.ToString("yyyy.MM.dd HH:mm") + " " + technician + ": " + activity);
			return Ok;
		}

		public static int SetApNumber(string apNumberText)
		{
			if (!Regex.IsMatch(apNumberText, "^\\p{L}[0-9]{8}$"))
				return BadApNumber;
			apNumber = apNumberText;
			Print("AP SZÁM: " + apNumber);
			return Ok;
		}

		private static string YesNo(bool setting)
		{
			return setting ? "igen" : "nem";
		}

		public static int PrintHwSwData()
		{
			Print("AP szám: " + apNumber + "\nGyakorló üzemmód: " + YesNo(practice) + "\nEuro üzemmód: " + YesNo(euro)
				+ "\nÁFA átállás engedélyezve: " + YesNo(vatChange) + "\nFW csere engedélyezve: " + YesNo(fwUpdate));
			return Ok;
		}
	}
}
