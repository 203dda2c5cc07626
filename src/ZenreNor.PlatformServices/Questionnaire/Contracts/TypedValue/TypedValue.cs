/*
 * Declares the DateTimeType and ThreeStateBoolean enums, both with explicit values, and an
 * interface exposing a read-only DisplayValue string.
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
	public enum DateTimeType
	{
		Date = 0,
		Time = 1,
		DateTime = 2
	}

	public interface IServerSideDisplayValue
	{
		string DisplayValue { get; }
	}

	public enum ThreeStateBoolean
	{
		NotSet = 0,
		False = 1,
		True = 2,
		Null = 3,
		No = 4,
		Yes = 5,
		Undetermined = 6
	}
}
