namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Numbers 12, 16 and 17 are not used; keep existing values stable when adding new ones.
	/// </summary>
	public enum ExchangeFieldValueType
	{
		Integer		=  0,
		String		=  1,
		Boolean		=  2,
		DateTime	=  3,
		Float		=  4,
		Currency	=  5,
		Object		=  6,
		Collection	=  7,
		Memo		=  8,   
		Blob		=  9,    
		Date		= 10, 
		Time		= 11,   
		Unknown		= 13,   // Should never be converted to XMLValueType (only used as return type to indicate failure)
		Image		= 14,
		ImageUrl	= 15,
		Integer64	= 18,
		Url			= 19,
		AudioUrl	= 20,
		VideoUrl	= 21,
		CollectionReference	= 22,
		ObjectReference	= 23,
		Amount		= 24,
		LongInteger	= 25,
		Complex,
		ByteArray,
		Sentences,
		NonLocalSentences,
		Number,
		Values,
		NonLocalValues,
		Empty,
		Volume,
		URI,
		DateTimeMask,
		Flow,
		Duration

	}
}
