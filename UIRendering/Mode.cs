/*
 * Declares a three-valued enumeration for the UI rendering code.
 */
namespace ROPLib.UIRendering
{
	public enum Mode
	{
		/// <summary>
		/// Grid is zero, so it is the default value of any unset Mode.
		/// </summary>
		Grid,
		Hybrid,
		Discrete,
	}
}
