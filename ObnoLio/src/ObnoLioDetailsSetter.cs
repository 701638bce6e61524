namespace ObnoLio
{
	/// <summary>
	/// Reads and stores the default ObnoLioDetails, with the storage left to subclasses.
	/// </summary>
	public abstract class ObnoLioDetailsSetter
	{
		public abstract ObnoLioDetails GetDefaultObnoLioDetails();
		public abstract void SetDefaultObnoLioDetails(ObnoLioDetails details);
	}
}
