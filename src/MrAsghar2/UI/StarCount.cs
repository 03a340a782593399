namespace MrAsghar2.UI
{
	/// <summary>
	/// The stars a finished level earns; Zero is a failed level.
	/// </summary>
	public enum StarCount
	{
		Zero,
		One,
		Two,
		Three
	}
}
