/*
 * Describes one remote service method by name and an ordered list of argument names and types, and
 * runs calls to it synchronously, as a task or with callbacks. Every path ends in Invoke, which
 * checks the values against the declared list, builds a name-to-value map, sends it as XML through
 * the shared transport and deserializes the reply as T. All AddArg calls must come before any
 * call, and their order fixes the order of the values callers pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using log4net;

namespace Brarovo.Framework.Rpc.Caller
{
    /// <summary>
    /// Вызов одного метода сервиса сервера. Аргументы объявляются по порядку (<see cref="AddArg"/>),
    /// передаются по имени; вызов идёт через <see cref="ServerConnection.Transport"/>.
    /// </summary>
    public class RemoteMethodCaller
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(RemoteMethodCaller));

        private readonly string service;

        private readonly string method;

        /// <summary>
        /// Name and type per argument in declaration order; position i here matches args[i] in
        /// Invoke.
        /// </summary>
        private readonly List<KeyValuePair<string, Type>> arguments = new List<KeyValuePair<string, Type>>();

        public RemoteMethodCaller(string service, string method)
        {
            this.service = service;
            this.method = method;
        }

        public void AddArg(string name, Type type)
        {
            arguments.Add(new KeyValuePair<string, Type>(name, type));
        }

        /// <summary>
        /// Only binds the values; nothing is sent until CallSync, and the same array instance is
        /// kept.
        /// </summary>
        public IServiceMethodCall<T> CreateCall<T>(params object[] args)
        {
            return new ServiceMethodCall<T>(this, args);
        }

        /// <summary>
        /// Асинхронный вызов: результат или ошибка передаются обработчикам (в контексте синхронизации
        /// вызывающего потока, если он есть, например в потоке UI)
        /// </summary>
        public void CallAsync<T>(object[] args, Action<T> resultHandler, AsyncErrorHandler errorHandler, object asyncState)
        {
            // Captured on the calling thread, because the continuation runs on a pool thread where
            // Current differs.
            var context = SynchronizationContext.Current;
            Task.Factory.StartNew(() => Invoke<T>(args)).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    // GetBaseException unwraps the AggregateException to the exception Invoke
                    // threw.
                    var error = task.Exception.GetBaseException();
                    Log.Error(string.Format("{0}.{1} failed", service, method), error);
                    if (errorHandler != null)
                    {
                        // Only the error handler receives asyncState; the failure is logged even
                        // when there is no handler.
                        Post(context, () => errorHandler(error, asyncState));
                    }
                }
                else if (resultHandler != null)
                {
                    Post(context, () => resultHandler(task.Result));
                }
            });
        }

        public void CallAsync(object[] args, Action resultHandler, AsyncErrorHandler errorHandler, object asyncState)
        {
            // The reply is read as object and dropped, so the handler only learns that the call
            // completed.
            CallAsync<object>(args, result =>
            {
                if (resultHandler != null)
                {
                    resultHandler();
                }
            }, errorHandler, asyncState);
        }

        /// <summary>
        /// Вызов как задача; asyncState - её AsyncState
        /// </summary>
        public Task<T> Call<T>(object[] args, object asyncState)
        {
            // Failures surface only as a faulted task, without the logging that CallAsync does.
            return Task.Factory.StartNew(state => Invoke<T>(args), asyncState);
        }

        internal T Invoke<T>(object[] args)
        {
            // E.g. two AddArg calls and three values throw before anything is sent.
            if (args.Length != arguments.Count)
            {
                throw new ArgumentException(string.Format("{0}.{1} takes {2} arguments, {3} given", service, method, arguments.Count, args.Length));
            }
            var request = new Dictionary<string, object>();
            for (var i = 0; i < args.Length; i++)
            {
                var type = arguments[i].Value;
                // Values are checked against the underlying type of a nullable declaration, so
                // int? accepts a boxed int; a null value is accepted for any declared type.
                if (args[i] != null && !(Nullable.GetUnderlyingType(type) ?? type).IsInstanceOfType(args[i]))
                {
                    throw new ArgumentException(string.Format("{0}.{1}: argument {2} must be {3}", service, method, arguments[i].Key, type));
                }
                // Dictionary.Add throws if two declared arguments share a name.
                request.Add(arguments[i].Key, args[i]);
            }
            Log.DebugFormat("call {0}.{1}", service, method);
            var response = ServerConnection.Transport.Invoke(service, method, Serializer.GetXmlText(request));
            return Serializer.Deserialize<T>(response, false);
        }

        private static void Post(SynchronizationContext context, Action action)
        {
            if (context == null)
            {
                // Without a context, the handler runs on the continuation's pool thread.
                action();
            }
            else
            {
                // Post queues the handler asynchronously on the captured context, e.g. the UI
                // thread.
                context.Post(state => action(), null);
            }
        }

        private sealed class ServiceMethodCall<T> : IServiceMethodCall<T>
        {
            private readonly RemoteMethodCaller caller;

            private readonly object[] args;

            public ServiceMethodCall(RemoteMethodCaller caller, object[] args)
            {
                this.caller = caller;
                this.args = args;
            }

            public T CallSync()
            {
                return caller.Invoke<T>(args);
            }

            object IServiceMethodCall.CallSync()
            {
                // The non-generic view returns the typed result boxed as object.
                return CallSync();
            }
        }
    }
}
