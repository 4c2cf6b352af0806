/*
 * Screen aspect ratio choices, each tagged with a Description string showing its ratio.
 */
using System.ComponentModel;

public enum eAspectRatioMode
{
	[DescriptionAttribute("4:3")]
	kFourByThree,
	[DescriptionAttribute("16:9")]
	kSixteenByNine,
	[DescriptionAttribute("16:10")]
	kSixteenByTen,
	[DescriptionAttribute("2.39:1")]
	kTwoPointThreeNineByOne
}
