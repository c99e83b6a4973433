using System;

namespace JalvaVia.Resource
{
	/// <summary>
	/// Type.
	/// </summary>
	public enum GarviRenType : int
	{
		EnglishFont = 0,
		KoreanFont,
		SpecialFont,
		Effect,
		Image,
		Movie,
		Animation,
		Icon,
		CJK_Font,		// v4.0.7
		KorCJK_Font,	// v4.0.7
		EnglishFont6x8, // v5.3.0
		FC_Image,		// v5.3.9
		FC_Background,	// v5.3.9
		FC_Watch,		// v5.3.9
		/// <summary>
		/// Values are positional, so new kinds must be added just before MAX.
		/// </summary>
		MAX
	}
}
