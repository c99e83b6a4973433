// ICD document ver. 5.0.2

namespace JalvaVia.Resource
{
	/// <summary>
	/// ICD Ch.2, Resource Information.
	/// </summary>
	public enum GarviRenMemoryBlock : int
	{
		Boot = 0,
		Info,
		Main,
		Tables,
		Font_R1,
		Font_R2,
		Effect,
		Image,
		Movie,
		Icon,
		FC_Image,
		FC_Bkgnd,
		FC_Watch,
		Status,
		/// <summary>
		/// Max counts the blocks, so new blocks go before it; the version record sizes its table
		/// from it.
		/// </summary>
		Max
	};
}
