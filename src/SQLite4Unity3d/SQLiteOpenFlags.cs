/*
 * Combinable open flags; the protection values are not independent bits, since 0x00300000 is the
 * two values below it ORed together.
 */
using System;
using System.Data.Common;

namespace SQLite4Unity3d
{
	[Flags]
	public enum SQLiteOpenFlags {
		ReadOnly = 1, ReadWrite = 2, Create = 4, 
		NoMutex = 0x8000, FullMutex = 0x10000, 
		SharedCache = 0x20000, PrivateCache = 0x40000,
		ProtectionComplete = 0x00100000,
		ProtectionCompleteUnlessOpen = 0x00200000,
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		ProtectionNone = 0x00400000
	}
}
