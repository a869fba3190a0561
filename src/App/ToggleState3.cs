/*
 * Names a two-valued state; Off is zero and the default.
 */
namespace App
{
	internal enum ToggleState3
	{
		Off,
		On
	}
}
