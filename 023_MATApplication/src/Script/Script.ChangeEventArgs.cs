/*
 * Event argument object holding a single integer mode.
 */
namespace MAT.Application.Script
{
	public class ChangeEventArgs
	{
		/// <summary>
		/// Public and writable, and zero until assigned.
		/// </summary>
		public int mode;
	}
}
