/*
 * Resolves log4net loggers through a replaceable delegate that must be assigned before use.
 */
using log4net;
using System;

namespace Brarovo.BackApi.Core
{
	public static class LogAccessor
	{
		public static Func<Type, ILog> GetLoggerOfType { get; set; }
		 
		public static ILog GetLogger<T>()
		{
			return GetLoggerOfType(typeof(T));
		}
	}
}
