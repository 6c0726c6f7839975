/*
 * Turns a message's status into control flow. Ok returns normally, PasswordInvalid raises the
 * dedicated password exception, and each other listed failure status raises OhcoStatusException
 * naming the caller. A status value outside the listed cases, such as an integer cast to the enum,
 * ends in ArgumentOutOfRangeException.
 */
using System;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Exceptions;

namespace Selmetra.Fentetra.Lib.Ohco.Messages.Common
{
    public static class IHasStatusExt
    {
        /// <summary>
        /// The compiler fills caller with the invoking member's name unless one is passed
        /// explicitly, so call sites usually omit it.
        /// </summary>
        public static void ThrowIfNotOk(this IHasStatus obj, [CallerMemberName] string caller = null)
        {
            switch (obj.Status)
            {
                case OhcoStatus.Ok:
                    if (obj.Status != OhcoStatus.Ok)
                        throw new OhcoStatusException(caller + " (" + obj.GetType().FullName + ")", obj.Status);
                    break;
                // This exception takes no caller or status, so handlers can tell a bad password
                // apart by type alone.
                case OhcoStatus.PasswordInvalid:
                    throw new OhcoInvalidPasswordException();
                case OhcoStatus.DateTimeChange:
                case OhcoStatus.DowngradeInvalid:
                case OhcoStatus.SelfTest:
                case OhcoStatus.Malloc:
                case OhcoStatus.I2C:
                case OhcoStatus.Error:
                case OhcoStatus.FileError:
                case OhcoStatus.Checksum:
                case OhcoStatus.FileFormat:
                case OhcoStatus.FileExist:
                case OhcoStatus.NotImplemented:
                case OhcoStatus.ImpulseTimeout:
                case OhcoStatus.NotOperate:
                case OhcoStatus.NotIdle:
                case OhcoStatus.DspTimeout:
                case OhcoStatus.Prom:
                case OhcoStatus.DiskError:
                case OhcoStatus.NoSpace:
                case OhcoStatus.WriteProtect:
                case OhcoStatus.SdCardUnformatted:
                case OhcoStatus.NoSdCard:
                case OhcoStatus.LostSync:
                case OhcoStatus.InvalidMessage:
                case OhcoStatus.NotLocked:
                case OhcoStatus.NoPeriodicUpdate:
                case OhcoStatus.DuplicateSession:
                case OhcoStatus.InvalidParam:
                case OhcoStatus.NoSession:
                case OhcoStatus.InUse:
                case OhcoStatus.Canceled:
                case OhcoStatus.NoData:
                case OhcoStatus.InternalNotImplemented:
                    // Only the caller name goes into the message here, so a status NoSession
                    // raised from Connect reads "Connect, unexpected OhcoStatus NoSession".
                    throw new OhcoStatusException(caller, obj.Status);
                // Reached by any enum value missing from the list above, including members added
                // to OhcoStatus later.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
