/*
 * Wraps entering a ReaderWriterLockSlim lock in an IDisposable, so a using block exits the same
 * kind of lock it entered, even when an exception is thrown.
 */
using System;
using System.Threading;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Блокировки ReaderWriterLockSlim для using: захват при вызове, освобождение в Dispose
    /// </summary>
    public static class LockExtensions
    {
        public static IDisposable GetReadLock(this ReaderWriterLockSlim rwLock)
        {
            // The lock is entered before the Releaser is created; if entering throws, nothing is
            // returned and nothing is left to release.
            rwLock.EnterReadLock();
            return new Releaser(rwLock.ExitReadLock);
        }

        public static IDisposable GetWriteLock(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterWriteLock();
            return new Releaser(rwLock.ExitWriteLock);
        }

        public static IDisposable GetUpgradeableReadLock(this ReaderWriterLockSlim rwLock)
        {
            rwLock.EnterUpgradeableReadLock();
            return new Releaser(rwLock.ExitUpgradeableReadLock);
        }

        private sealed class Releaser : IDisposable
        {
            private readonly Action release;

            public Releaser(Action release)
            {
                this.release = release;
            }

            /// <summary>
            /// Dispose must run exactly once per acquisition, because each call exits the lock
            /// again.
            /// </summary>
            public void Dispose()
            {
                release();
            }
        }
    }
}
