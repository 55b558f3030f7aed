/*
 * Wraps each register command in a method of the same name that passes its arguments on unchanged
 * to CashRegister and pairs the returned code with a message built by Answer. Calls arrive on two
 * paths: dialogs built on RegisterDialog call one command from their OK lambda, and AutoTeszt
 * finds these methods by name through reflection and fills their arguments from a test file line.
 * Nothing is kept here between calls, so any order of commands the register needs is left to the
 * caller. The method names and parameter types make up the test file format.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace service
{
	/// <summary>
	/// The commands of the cash register. Each call sends one command to the register's driver and
	/// returns the register's result code (0 = done) with the call's name and the register's text for
	/// that code. The StringBuilder and ref arguments are the buffers that the register fills.
	/// </summary>
	public static class NR330
	{
		/// <summary>
		/// The compiler fills call with the name of the calling method, so a refused Pay gives its
		/// code and "Pay: " followed by the register's text for that code; AutoTeszt shows this
		/// text for the first refused line, and that is how the failing command is named.
		/// </summary>
		private static Tuple<int, string> Answer(int code, [CallerMemberName] string call = null)
		{
			// Item1 stays the register's own code; AutoTeszt counts every nonzero Item1 as
			// refused, and RegisterDialog keeps the whole tuple in Result.
			return Tuple.Create(code, call + ": " + CashRegister.Text(code));
		}

		/// <summary>
		/// A test line must spell the method name exactly as it is written here, so renaming any
		/// public method breaks existing test files and changes the prefix of its answers.
		/// </summary>
		public static Tuple<int, string> OpenReceipt(string parameter)
		{
			return Answer(CashRegister.OpenReceipt(parameter));
		}

		public static Tuple<int, string> OpenInvoice(string name1, string name2, string address1, string address2)
		{
			return Answer(CashRegister.OpenInvoice(name1, name2, address1, address2));
		}

		public static Tuple<int, string> OpenStornoReceipt(string originalDate, string originalNumber)
		{
			return Answer(CashRegister.OpenStornoReceipt(originalDate, originalNumber));
		}

		public static Tuple<int, string> OpenReturnReceipt(string originalDate, string originalNumber)
		{
			return Answer(CashRegister.OpenReturnReceipt(originalDate, originalNumber));
		}

		public static Tuple<int, string> OpenEmptiesReceipt()
		{
			return Answer(CashRegister.OpenEmptiesReceipt());
		}

		public static Tuple<int, string> OpenNonFiscalReceipt()
		{
			return Answer(CashRegister.OpenNonFiscalReceipt());
		}

		public static Tuple<int, string> SellItem(string description, string tariff, string vatSubgroup, string quantity, string unit, string unitPrice, string grossValue)
		{
			return Answer(CashRegister.SellItem(description, tariff, vatSubgroup, quantity, unit, unitPrice, grossValue));
		}

		/// <summary>
		/// From a test line, type is converted with Convert.ChangeType, so it must be a whole
		/// number that fits a short; other text throws instead of returning an answer.
		/// </summary>
		public static Tuple<int, string> SellDept(short type, string description, string tariff, string code, string quantity, string unit, string unitPrice, string grossValue)
		{
			return Answer(CashRegister.SellDept(type, description, tariff, code, quantity, unit, unitPrice, grossValue));
		}

		/// <summary>
		/// A test line for this takes no arguments: AutoTeszt passes a new StringBuilder of
		/// capacity 1024 and does not show what the register writes into it.
		/// </summary>
		public static Tuple<int, string> GetSubtotal(StringBuilder subtotal)
		{
			return Answer(CashRegister.GetSubtotal(subtotal));
		}

		/// <summary>
		/// A test line gives four fields: the two flags as true or false in any letter case, then
		/// vatSubgroup and value; the amount buffer is supplied.
		/// </summary>
		public static Tuple<int, string> Discount(bool percentage, bool subtotal, string vatSubgroup, string value, StringBuilder amount)
		{
			return Answer(CashRegister.Discount(percentage, subtotal, vatSubgroup, value, amount));
		}

		public static Tuple<int, string> Surcharge(bool percentage, bool subtotal, string vatSubgroup, string value, StringBuilder amount)
		{
			return Answer(CashRegister.Surcharge(percentage, subtotal, vatSubgroup, value, amount));
		}

		public static Tuple<int, string> CloseItems(string subtotal)
		{
			return Answer(CashRegister.CloseItems(subtotal));
		}

		/// <summary>
		/// A test line gives amount, payType and mode; the last two must parse as int in the
		/// current culture, and both result buffers are supplied.
		/// </summary>
		public static Tuple<int, string> Pay(string amount, int payType, int mode, StringBuilder change, StringBuilder remaining)
		{
			return Answer(CashRegister.Pay(amount, payType, mode, change, remaining));
		}

		public static Tuple<int, string> CloseReceipt(StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseReceipt(number, date));
		}

		public static Tuple<int, string> CloseInvoice(StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseInvoice(number, date));
		}

		/// <summary>
		/// Only reason comes from a test line; number and date are supplied buffers, so the line
		/// holds the name and one field.
		/// </summary>
		public static Tuple<int, string> CloseStornoReceipt(string reason, StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseStornoReceipt(reason, number, date));
		}

		public static Tuple<int, string> CloseReturnReceipt(string reason, StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseReturnReceipt(reason, number, date));
		}

		public static Tuple<int, string> CloseEmptiesReceipt(StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseEmptiesReceipt(number, date));
		}

		public static Tuple<int, string> CloseNonFiscalReceipt(StringBuilder number, StringBuilder date)
		{
			return Answer(CashRegister.CloseNonFiscalReceipt(number, date));
		}

		public static Tuple<int, string> NotePrint(string text)
		{
			return Answer(CashRegister.NotePrint(text));
		}

		public static Tuple<int, string> Breaking()
		{
			return Answer(CashRegister.Breaking());
		}

		public static Tuple<int, string> Unblock()
		{
			return Answer(CashRegister.Unblock());
		}

		public static Tuple<int, string> DisplayText(string line1, string line2)
		{
			return Answer(CashRegister.DisplayText(line1, line2));
		}

		public static Tuple<int, string> DrawerOpen()
		{
			return Answer(CashRegister.DrawerOpen());
		}

		public static Tuple<int, string> PaperFeed()
		{
			return Answer(CashRegister.PaperFeed());
		}

		public static Tuple<int, string> DayOpen(string cashier)
		{
			return Answer(CashRegister.DayOpen(cashier));
		}

		public static Tuple<int, string> CashIn(string cashier, int type, string amount, StringBuilder statusList, StringBuilder report)
		{
			return Answer(CashRegister.CashIn(cashier, type, amount, statusList, report));
		}

		public static Tuple<int, string> CashOut(string cashier, int type, string amount, StringBuilder statusList, StringBuilder report)
		{
			return Answer(CashRegister.CashOut(cashier, type, amount, statusList, report));
		}

		public static Tuple<int, string> XML2USB_start(string from, string to)
		{
			return Answer(CashRegister.XML2USB_start(from, to));
		}

		/// <summary>
		/// The ref status is not counted among test-line arguments; AutoTeszt starts it at 0, and
		/// it is passed on by reference, so the value CashRegister sets reaches the caller.
		/// </summary>
		public static Tuple<int, string> XML2USB_status(ref int status, StringBuilder text)
		{
			return Answer(CashRegister.XML2USB_status(ref status, text));
		}

		public static Tuple<int, string> XML2USB_cancel()
		{
			return Answer(CashRegister.XML2USB_cancel());
		}

		public static Tuple<int, string> EnableVATchange()
		{
			return Answer(CashRegister.EnableVATchange());
		}

		public static Tuple<int, string> SwitchToEuro()
		{
			return Answer(CashRegister.SwitchToEuro());
		}

		public static Tuple<int, string> EnableEcrFwUpdate()
		{
			return Answer(CashRegister.EnableEcrFwUpdate());
		}

		public static Tuple<int, string> SetPracticeMode(bool on)
		{
			return Answer(CashRegister.SetPracticeMode(on));
		}

		public static Tuple<int, string> ServiceActivity(string technician, string activity)
		{
			return Answer(CashRegister.ServiceActivity(technician, activity));
		}

		/// <summary>
		/// The text goes on as typed in APszamprogramozas; no format check is made on this side.
		/// </summary>
		public static Tuple<int, string> SetApNumber(string apNumberText)
		{
			return Answer(CashRegister.SetApNumber(apNumberText));
		}

		public static Tuple<int, string> PrintHwSwData()
		{
			return Answer(CashRegister.PrintHwSwData());
		}
	}
}
