namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum PostValueFieldType
	{
		Integer,
		String,
		Boolean,
		DateTime,
		Float,
		Currency,
		Object,
		Collection,
		Memo,
		Blob,
		Date,
		Time,
		/// <summary>
		/// ImageKey is pinned to 14, so later members follow from 15 and stay fixed even if members
		/// above are added or removed.
		/// </summary>
		ImageKey = 14,
		ImageUrl,

		/// <summary>
		/// ObjectId is 16 because it follows ImageUrl at 15.
		/// </summary>
		ObjectId,
		CollectionReference,
		Integer64,
		Url,
		AudioUrl,
		VideoUrl,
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
		Duration,
        Bool,
        Data,
        Double,
        EmptyDateTime,
        Lookup,
        ObjRef,
        ObjectMemo,
        Text,
        // Other names the workflow's client steps (and the function request, lab order and medication posts) give the kind of a posted
        // object reference.
        ObjectReference = ObjectId,
        ObjectLink_AC = ObjectId,
        Choice = ObjectId,
        Control = ObjectId,
    }
}
