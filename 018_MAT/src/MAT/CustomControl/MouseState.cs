/*
 * Lists mouse states for the custom controls; MOVE follows UP, so its value is 4.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace MAT.CustomControl
{
	public enum MouseState
	{
		NONE   = -1,
		LEAVE  =  0,
		ENTER  =  1,
		DOWN   =  2,
		UP     =  3,
		MOVE         
	}   
}
