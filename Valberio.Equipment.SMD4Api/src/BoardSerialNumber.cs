using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	///Represents a board serial number consisting of a 4-digit batch part followed by a 4-character 
	///serial part with permissible factory defaults of '00000000'.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BoardSerialNumber
	{
		/// <summary>
		/// Batch 0 with serial "0000" is the factory default; ValidateBatchPart exempts 0 for this
		/// reason.
		/// </summary>
		private static readonly int DefaultBatchPart = 0;
		private static readonly string DefaultSerialPart = "0000";
		public int Batch { get; private set; }
		public string Serial { get; private set; }
		/// <summary>
		/// Exactly four digits then four alphanumerics, e.g. "5123AB12" gives batch 5123 and serial
		/// "AB12". Anchors reject longer or shorter input.
		/// </summary>
		private Regex r = new Regex(@"^(\d{4})([a-zA-Z0-9]{4})$");
		/// <summary>
		/// Initialises a new instance of the <c>BoardSerialNumber</c> class with factory default values.
		/// </summary>
		public BoardSerialNumber()
		{
			Batch = DefaultBatchPart;
			Serial = DefaultSerialPart;
		}
		/// <summary>
		/// Tests if the serial number is in its default form and derived from its <c>Parts</c>.
		/// </summary>
		/// <returns>True if the serial number is in its default form.</returns>
		public bool IsDefaultOrInvalid()
		{
			// IsDefault only compares fields, so this catch does not change the result of the
			// comparison.
			try
			{
				return IsDefault();
			}
			catch (ArgumentException) { return false; }
		}
		/// <summary>
		/// Tests if the serial number is in its default form and derived from its <c>Parts</c>.
		/// </summary>
		/// <returns>True if both the batch and serial parts are the defaults.</returns>
		public bool IsDefault()
		{
			return Batch == DefaultBatchPart && Serial == DefaultSerialPart;
		}
		private void ValidateBatchPart(int batch)
		{
			// Checks the argument, as the int constructor validates before it assigns Batch.
			if (batch != 0 && (batch < 5000 || batch > 9999))
			{
				throw new ArgumentException($"Batch part of serial number should be >= 5000 and <= 9999");
			}
		}
		/// <summary>
		/// Gets the default board serial number.
		/// </summary>
		public static BoardSerialNumber Default
		{
			get
			{
				// Goes through the string constructor, giving "00000000", which matches the
				// pattern and passes validation as batch 0.
				return new BoardSerialNumber(0, DefaultSerialPart);
			}
		}
		/// <summary>
		/// Initialises a new instance of the <c>BoardSerialNumber</c> class with the specified batch.
		/// </summary>
		/// <param name="batch">The specified batch..</param>
		/// <exception cref="ArgumentException">batch</exception>
		public BoardSerialNumber(int batch)
		{
			ValidateBatchPart(batch);
			Batch = batch;
			Serial = DefaultSerialPart;
		}
		/// <summary>
		/// Initialises a new instance of the <c>BoardSerialNumber</c> class with the specified whole serial number.
		/// </summary>
		/// <param name="s">The specified serial number..</param>
		/// <exception cref="ArgumentException">Serial number '{s}' should fit regular expression pattern '{pattern}'</exception>
		public BoardSerialNumber(string s)
		{
			// Null or empty input yields the factory default instead of throwing.
			if(string.IsNullOrEmpty(s))
			{
				Batch = DefaultBatchPart;
				Serial = DefaultSerialPart;
				return;
			}
			var match = r.Match(s);
			if (match.Success)
			{
				Batch = Convert.ToInt32(match.Groups[1].Value);
				Serial = match.Groups[2].Value;
				// A matched string such as "1234ABCD" still throws for batch below 5000.
				ValidateBatchPart(Batch);
			}
			else
			{
				throw new ArgumentException($"Serial number '{s}' should fit regular expression pattern '{r}'");
			}
		}
		/// <summary>
		/// Use to test the validity of an input string representing a <c>BoardSerialNumber</c>.
		/// </summary>
		/// <param name="bsn">The serial number.</param>
		/// <returns>True if the serial number is valid.</returns>
		public static bool IsValid(string bsn)
		{
			try
			{
				// Constructs only for its exceptions; the instance is discarded.
				new BoardSerialNumber(bsn);
				return true;
			}
			catch (Exception) //Catches argument exceptions so needn't log.
			{
				return false;
			}
		}
		/// <summary>
		/// Compares all parts of the serial number.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Exact type match, so a subclass instance never equals a base instance.
			if (obj == null || !this.GetType().Equals(obj.GetType()))
			{
				return false;
			}
			BoardSerialNumber other = (BoardSerialNumber)obj;
			return this.Batch == other.Batch && this.Serial == other.Serial;
		}
		/// <summary>
		/// Get the hash code of the serial number.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Combines the same two fields Equals compares, so equal numbers hash equally.
			return (37 * 397 + Batch.GetHashCode()) * 397 + Serial.GetHashCode();
		}
		/// <summary>
		/// Initialises a new instance of the <c>BoardSerialNumber</c> class with the batch and serial parts.
		/// </summary>
		/// <param name="batch">The specified batch.</param>
		/// <param name="serial">The specified serial .</param>
		/// <exception cref="ArgumentException">Serial number '{s}' should fit regular expression pattern '{pattern}'</exception>
		public BoardSerialNumber(int batch, string serial)
			: this($"{batch:D4}{serial}")
		{
		}
		/// <summary>
		/// Gets the string representation of the batch part of a bsn.
		/// </summary>
		public string BatchPartAsString() => $"{Batch:D4}";
		/// <summary>
		/// Gets the string representation of a bsn.
		/// </summary>
		public override string ToString()
		{
			// Round-trips through the string constructor: "5123AB12" in gives "5123AB12" out.
			return BatchPartAsString() + Serial;
		}
	}
}
