/*
 * Enumerates mechanism presets by explicit integer, numbered without gaps from 0 to 158, and gives
 * each a Description string equal to its member name with underscores turned into hyphens. The
 * type is registered with MyDescriptionConverter through TypeConverterAttribute. Members come in
 * family blocks, and in the X and Z blocks the suffix variant changes slowest and the size
 * fastest, so a member's number can be worked out from its block start. Every value is written
 * out, so reordering lines leaves each number unchanged, and a new preset needs an unused number
 * such as 159.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Valberio.Equipment.SMD4Api
{
	/// <summary>
	/// Mechanism presets used to configure motor parameters.
	/// </summary>
	[TypeConverter(typeof(MyDescriptionConverter))]
	public enum MechPreset
	{
		/// <summary>
		/// Zero is the default for any unassigned MechPreset field or array element, so an
		/// uninitialised value reads as none.
		/// </summary>
		[Description("none")]
		none = 0,
		/// <summary>
		/// VSM17-X block, values 1 to 32: four sizes (050, 100, 150, 200) times eight suffix
		/// variants in the order plain, HR, LS, HR-LS, EA, HR-EA, ER, HR-ER, giving value = 1 + 4 ×
		/// variant index + size index.
		/// </summary>
		[Description("VSM17-X-050")]
		VSM17_X_050 = 1,
		[Description("VSM17-X-100")]
		VSM17_X_100 = 2,
		[Description("VSM17-X-150")]
		VSM17_X_150 = 3,
		[Description("VSM17-X-200")]
		VSM17_X_200 = 4,
		/// <summary>
		/// HR variant, index 1: VSM17-X-050-HR is 1 + 4 × 1 + 0 = 5.
		/// </summary>
		[Description("VSM17-X-050-HR")]
		VSM17_X_050_HR = 5,
		[Description("VSM17-X-100-HR")]
		VSM17_X_100_HR = 6,
		[Description("VSM17-X-150-HR")]
		VSM17_X_150_HR = 7,
		[Description("VSM17-X-200-HR")]
		VSM17_X_200_HR = 8,
		/// <summary>
		/// LS variant, index 2, values 9 to 12.
		/// </summary>
		[Description("VSM17-X-050-LS")]
		VSM17_X_050_LS = 9,
		[Description("VSM17-X-100-LS")]
		VSM17_X_100_LS = 10,
		[Description("VSM17-X-150-LS")]
		VSM17_X_150_LS = 11,
		[Description("VSM17-X-200-LS")]
		VSM17_X_200_LS = 12,
		/// <summary>
		/// HR-LS variant, index 3, values 13 to 16.
		/// </summary>
		[Description("VSM17-X-050-HR-LS")]
		VSM17_X_050_HR_LS = 13,
		[Description("VSM17-X-100-HR-LS")]
		VSM17_X_100_HR_LS = 14,
		[Description("VSM17-X-150-HR-LS")]
		VSM17_X_150_HR_LS = 15,
		[Description("VSM17-X-200-HR-LS")]
		VSM17_X_200_HR_LS = 16,
		/// <summary>
		/// EA variant, index 4, values 17 to 20.
		/// </summary>
		[Description("VSM17-X-050-EA")]
		VSM17_X_050_EA = 17,
		[Description("VSM17-X-100-EA")]
		VSM17_X_100_EA = 18,
		[Description("VSM17-X-150-EA")]
		VSM17_X_150_EA = 19,
		[Description("VSM17-X-200-EA")]
		VSM17_X_200_EA = 20,
		/// <summary>
		/// HR-EA variant, index 5: VSM17-X-150-HR-EA is 1 + 4 × 5 + 2 = 23.
		/// </summary>
		[Description("VSM17-X-050-HR-EA")]
		VSM17_X_050_HR_EA = 21,
		[Description("VSM17-X-100-HR-EA")]
		VSM17_X_100_HR_EA = 22,
		[Description("VSM17-X-150-HR-EA")]
		VSM17_X_150_HR_EA = 23,
		[Description("VSM17-X-200-HR-EA")]
		VSM17_X_200_HR_EA = 24,
		/// <summary>
		/// ER variant, index 6, values 25 to 28; HR-ER follows at 29 to 32 and closes the block.
		/// </summary>
		[Description("VSM17-X-050-ER")]
		VSM17_X_050_ER = 25,
		[Description("VSM17-X-100-ER")]
		VSM17_X_100_ER = 26,
		[Description("VSM17-X-150-ER")]
		VSM17_X_150_ER = 27,
		[Description("VSM17-X-200-ER")]
		VSM17_X_200_ER = 28,
		[Description("VSM17-X-050-HR-ER")]
		VSM17_X_050_HR_ER = 29,
		[Description("VSM17-X-100-HR-ER")]
		VSM17_X_100_HR_ER = 30,
		[Description("VSM17-X-150-HR-ER")]
		VSM17_X_150_HR_ER = 31,
		[Description("VSM17-X-200-HR-ER")]
		VSM17_X_200_HR_ER = 32,
		/// <summary>
		/// VSM23-X block, values 33 to 96: eight sizes from 100 to 450 in steps of 50, with the
		/// same eight-variant order as VSM17-X, giving value = 33 + 8 × variant index + size index.
		/// </summary>
		[Description("VSM23-X-100")]
		VSM23_X_100 = 33,
		[Description("VSM23-X-150")]
		VSM23_X_150 = 34,
		[Description("VSM23-X-200")]
		VSM23_X_200 = 35,
		[Description("VSM23-X-250")]
		VSM23_X_250 = 36,
		[Description("VSM23-X-300")]
		VSM23_X_300 = 37,
		[Description("VSM23-X-350")]
		VSM23_X_350 = 38,
		[Description("VSM23-X-400")]
		VSM23_X_400 = 39,
		[Description("VSM23-X-450")]
		VSM23_X_450 = 40,
		[Description("VSM23-X-100-HR")]
		VSM23_X_100_HR = 41,
		[Description("VSM23-X-150-HR")]
		VSM23_X_150_HR = 42,
		[Description("VSM23-X-200-HR")]
		VSM23_X_200_HR = 43,
		[Description("VSM23-X-250-HR")]
		VSM23_X_250_HR = 44,
		[Description("VSM23-X-300-HR")]
		VSM23_X_300_HR = 45,
		[Description("VSM23-X-350-HR")]
		VSM23_X_350_HR = 46,
		[Description("VSM23-X-400-HR")]
		VSM23_X_400_HR = 47,
		[Description("VSM23-X-450-HR")]
		VSM23_X_450_HR = 48,
		/// <summary>
		/// LS variant, index 2: VSM23-X-300-LS is 33 + 8 × 2 + 4 = 53, matching the value set
		/// below.
		/// </summary>
		[Description("VSM23-X-100-LS")]
		VSM23_X_100_LS = 49,
		[Description("VSM23-X-150-LS")]
		VSM23_X_150_LS = 50,
		[Description("VSM23-X-200-LS")]
		VSM23_X_200_LS = 51,
		[Description("VSM23-X-250-LS")]
		VSM23_X_250_LS = 52,
		[Description("VSM23-X-300-LS")]
		VSM23_X_300_LS = 53,
		[Description("VSM23-X-350-LS")]
		VSM23_X_350_LS = 54,
		[Description("VSM23-X-400-LS")]
		VSM23_X_400_LS = 55,
		[Description("VSM23-X-450-LS")]
		VSM23_X_450_LS = 56,
		[Description("VSM23-X-100-HR-LS")]
		VSM23_X_100_HR_LS = 57,
		[Description("VSM23-X-150-HR-LS")]
		VSM23_X_150_HR_LS = 58,
		[Description("VSM23-X-200-HR-LS")]
		VSM23_X_200_HR_LS = 59,
		[Description("VSM23-X-250-HR-LS")]
		VSM23_X_250_HR_LS = 60,
		[Description("VSM23-X-300-HR-LS")]
		VSM23_X_300_HR_LS = 61,
		[Description("VSM23-X-350-HR-LS")]
		VSM23_X_350_HR_LS = 62,
		[Description("VSM23-X-400-HR-LS")]
		VSM23_X_400_HR_LS = 63,
		[Description("VSM23-X-450-HR-LS")]
		VSM23_X_450_HR_LS = 64,
		/// <summary>
		/// EA variant, index 4, values 65 to 72.
		/// </summary>
		[Description("VSM23-X-100-EA")]
		VSM23_X_100_EA = 65,
		[Description("VSM23-X-150-EA")]
		VSM23_X_150_EA = 66,
		[Description("VSM23-X-200-EA")]
		VSM23_X_200_EA = 67,
		[Description("VSM23-X-250-EA")]
		VSM23_X_250_EA = 68,
		[Description("VSM23-X-300-EA")]
		VSM23_X_300_EA = 69,
		[Description("VSM23-X-350-EA")]
		VSM23_X_350_EA = 70,
		[Description("VSM23-X-400-EA")]
		VSM23_X_400_EA = 71,
		[Description("VSM23-X-450-EA")]
		VSM23_X_450_EA = 72,
		[Description("VSM23-X-100-HR-EA")]
		VSM23_X_100_HR_EA = 73,
		[Description("VSM23-X-150-HR-EA")]
		VSM23_X_150_HR_EA = 74,
		[Description("VSM23-X-200-HR-EA")]
		VSM23_X_200_HR_EA = 75,
		[Description("VSM23-X-250-HR-EA")]
		VSM23_X_250_HR_EA = 76,
		[Description("VSM23-X-300-HR-EA")]
		VSM23_X_300_HR_EA = 77,
		[Description("VSM23-X-350-HR-EA")]
		VSM23_X_350_HR_EA = 78,
		[Description("VSM23-X-400-HR-EA")]
		VSM23_X_400_HR_EA = 79,
		[Description("VSM23-X-450-HR-EA")]
		VSM23_X_450_HR_EA = 80,
		[Description("VSM23-X-100-ER")]
		VSM23_X_100_ER = 81,
		[Description("VSM23-X-150-ER")]
		VSM23_X_150_ER = 82,
		[Description("VSM23-X-200-ER")]
		VSM23_X_200_ER = 83,
		[Description("VSM23-X-250-ER")]
		VSM23_X_250_ER = 84,
		[Description("VSM23-X-300-ER")]
		VSM23_X_300_ER = 85,
		[Description("VSM23-X-350-ER")]
		VSM23_X_350_ER = 86,
		[Description("VSM23-X-400-ER")]
		VSM23_X_400_ER = 87,
		[Description("VSM23-X-450-ER")]
		VSM23_X_450_ER = 88,
		/// <summary>
		/// HR-ER variant, index 7, values 89 to 96, the last run of the VSM23-X block.
		/// </summary>
		[Description("VSM23-X-100-HR-ER")]
		VSM23_X_100_HR_ER = 89,
		[Description("VSM23-X-150-HR-ER")]
		VSM23_X_150_HR_ER = 90,
		[Description("VSM23-X-200-HR-ER")]
		VSM23_X_200_HR_ER = 91,
		[Description("VSM23-X-250-HR-ER")]
		VSM23_X_250_HR_ER = 92,
		[Description("VSM23-X-300-HR-ER")]
		VSM23_X_300_HR_ER = 93,
		[Description("VSM23-X-350-HR-ER")]
		VSM23_X_350_HR_ER = 94,
		[Description("VSM23-X-400-HR-ER")]
		VSM23_X_400_HR_ER = 95,
		[Description("VSM23-X-450-HR-ER")]
		VSM23_X_450_HR_ER = 96,
		/// <summary>
		/// VSM30-X block, values 97 to 132: six sizes from 500 to 1000 in steps of 100 and only six
		/// variants (plain, HR, EA, HR-EA, ER, HR-ER) with no LS members, giving value = 97 + 6 ×
		/// variant index + size index.
		/// </summary>
		[Description("VSM30-X-500")]
		VSM30_X_500 = 97,
		[Description("VSM30-X-600")]
		VSM30_X_600 = 98,
		[Description("VSM30-X-700")]
		VSM30_X_700 = 99,
		[Description("VSM30-X-800")]
		VSM30_X_800 = 100,
		[Description("VSM30-X-900")]
		VSM30_X_900 = 101,
		[Description("VSM30-X-1000")]
		VSM30_X_1000 = 102,
		[Description("VSM30-X-500-HR")]
		VSM30_X_500_HR = 103,
		[Description("VSM30-X-600-HR")]
		VSM30_X_600_HR = 104,
		[Description("VSM30-X-700-HR")]
		VSM30_X_700_HR = 105,
		[Description("VSM30-X-800-HR")]
		VSM30_X_800_HR = 106,
		[Description("VSM30-X-900-HR")]
		VSM30_X_900_HR = 107,
		[Description("VSM30-X-1000-HR")]
		VSM30_X_1000_HR = 108,
		/// <summary>
		/// EA is index 2 here rather than 4 because this family has no LS entries: VSM30-X-800-EA
		/// is 97 + 6 × 2 + 3 = 112.
		/// </summary>
		[Description("VSM30-X-500-EA")]
		VSM30_X_500_EA = 109,
		[Description("VSM30-X-600-EA")]
		VSM30_X_600_EA = 110,
		[Description("VSM30-X-700-EA")]
		VSM30_X_700_EA = 111,
		[Description("VSM30-X-800-EA")]
		VSM30_X_800_EA = 112,
		[Description("VSM30-X-900-EA")]
		VSM30_X_900_EA = 113,
		[Description("VSM30-X-1000-EA")]
		VSM30_X_1000_EA = 114,
		[Description("VSM30-X-500-HR-EA")]
		VSM30_X_500_HR_EA = 115,
		[Description("VSM30-X-600-HR-EA")]
		VSM30_X_600_HR_EA = 116,
		[Description("VSM30-X-700-HR-EA")]
		VSM30_X_700_HR_EA = 117,
		[Description("VSM30-X-800-HR-EA")]
		VSM30_X_800_HR_EA = 118,
		[Description("VSM30-X-900-HR-EA")]
		VSM30_X_900_HR_EA = 119,
		[Description("VSM30-X-1000-HR-EA")]
		VSM30_X_1000_HR_EA = 120,
		/// <summary>
		/// ER variant, index 4, values 121 to 126; HR-ER follows at 127 to 132.
		/// </summary>
		[Description("VSM30-X-500-ER")]
		VSM30_X_500_ER = 121,
		[Description("VSM30-X-600-ER")]
		VSM30_X_600_ER = 122,
		[Description("VSM30-X-700-ER")]
		VSM30_X_700_ER = 123,
		[Description("VSM30-X-800-ER")]
		VSM30_X_800_ER = 124,
		[Description("VSM30-X-900-ER")]
		VSM30_X_900_ER = 125,
		[Description("VSM30-X-1000-ER")]
		VSM30_X_1000_ER = 126,
		[Description("VSM30-X-500-HR-ER")]
		VSM30_X_500_HR_ER = 127,
		[Description("VSM30-X-600-HR-ER")]
		VSM30_X_600_HR_ER = 128,
		[Description("VSM30-X-700-HR-ER")]
		VSM30_X_700_HR_ER = 129,
		[Description("VSM30-X-800-HR-ER")]
		VSM30_X_800_HR_ER = 130,
		[Description("VSM30-X-900-HR-ER")]
		VSM30_X_900_HR_ER = 131,
		[Description("VSM30-X-1000-HR-ER")]
		VSM30_X_1000_HR_ER = 132,
		/// <summary>
		/// VSM17-Z block, values 133 to 140: two sizes, 050 and 070, under the variants plain, LS,
		/// EA and ER, with no HR members.
		/// </summary>
		[Description("VSM17-Z-050")]
		VSM17_Z_050 = 133,
		[Description("VSM17-Z-070")]
		VSM17_Z_070 = 134,
		[Description("VSM17-Z-050-LS")]
		VSM17_Z_050_LS = 135,
		[Description("VSM17-Z-070-LS")]
		VSM17_Z_070_LS = 136,
		[Description("VSM17-Z-050-EA")]
		VSM17_Z_050_EA = 137,
		[Description("VSM17-Z-070-EA")]
		VSM17_Z_070_EA = 138,
		[Description("VSM17-Z-050-ER")]
		VSM17_Z_050_ER = 139,
		[Description("VSM17-Z-070-ER")]
		VSM17_Z_070_ER = 140,
		/// <summary>
		/// The R families flip the ordering so the suffix changes fastest (plain, LS, EA, ER), and
		/// VSM17-R-72K therefore spans 141 to 144.
		/// </summary>
		[Description("VSM17-R-72K")]
		VSM17_R_72K = 141,
		[Description("VSM17-R-72K-LS")]
		VSM17_R_72K_LS = 142,
		[Description("VSM17-R-72K-EA")]
		VSM17_R_72K_EA = 143,
		[Description("VSM17-R-72K-ER")]
		VSM17_R_72K_ER = 144,
		/// <summary>
		/// VSM17-R-3K6 repeats the same four suffixes at 145 to 148.
		/// </summary>
		[Description("VSM17-R-3K6")]
		VSM17_R_3K6 = 145,
		[Description("VSM17-R-3K6-LS")]
		VSM17_R_3K6_LS = 146,
		[Description("VSM17-R-3K6-EA")]
		VSM17_R_3K6_EA = 147,
		[Description("VSM17-R-3K6-ER")]
		VSM17_R_3K6_ER = 148,
		/// <summary>
		/// VSM24-R has no size part in its name and takes 149 to 152 with the same four suffixes.
		/// </summary>
		[Description("VSM24-R")]
		VSM24_R = 149,
		[Description("VSM24-R-LS")]
		VSM24_R_LS = 150,
		[Description("VSM24-R-EA")]
		VSM24_R_EA = 151,
		[Description("VSM24-R-ER")]
		VSM24_R_ER = 152,
		/// <summary>
		/// VSM17-G block, values 153 to 158: size 070 has only plain and LS, while size 114 has
		/// plain, LS, EA and ER.
		/// </summary>
		[Description("VSM17-G-070")]
		VSM17_G_070 = 153,
		[Description("VSM17-G-070-LS")]
		VSM17_G_070_LS = 154,
		[Description("VSM17-G-114")]
		VSM17_G_114 = 155,
		[Description("VSM17-G-114-LS")]
		VSM17_G_114_LS = 156,
		[Description("VSM17-G-114-EA")]
		VSM17_G_114_EA = 157,
		/// <summary>
		/// This is the highest value, 158; counting none, the enum has 159 members numbered 0 to
		/// 158 without gaps.
		/// </summary>
		[Description("VSM17-G-114-ER")]
		VSM17_G_114_ER = 158
	}
}
