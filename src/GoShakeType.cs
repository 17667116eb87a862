/*
 * Shake channels stored as bit flags, so several can be combined with bitwise OR.
 */
using System;
[Flags]
public enum GoShakeType
{
	Position = 1,
	/// <summary>
	/// This is implicitly 2, so Position, Scale and Eulers each take a separate bit.
	/// </summary>
	Scale,
	Eulers = 4
}
