/*
 * Declares a void callback receiving a native pointer and an integer.
 */
using System;

namespace App
{
	internal delegate void WaitTimerCallback(IntPtr lpParameter, int TimerOrWaitFired);
}
