/*
 * Exception type for business-process errors; its three constructors add no state and pass the
 * message and inner exception straight to Exception, so it is caught and handled like any other
 * exception.
 */
using System;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    /// <summary>
    /// Ошибка бизнес-процесса.
    /// </summary>
    public class BusinessProcessException : Exception
    {
        public BusinessProcessException()
        {
        }

        public BusinessProcessException( String message )
            : base( message )
        {
        }

        public BusinessProcessException( String message, Exception innerException )
            : base( message, innerException )
        {
        }
    }
}
