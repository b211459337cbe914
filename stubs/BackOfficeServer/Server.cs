// Stand-in for the back-office server (which can't be had). It plugs into the client as its transport
// (IServerTransport): a call arrives as service + method name and the XML of its named arguments, is answered by the
// handler registered under that name from an in-memory store, and the result goes back as XML. Every change of a
// stored entity is pushed to the client as an entity event. What a real server already holds is loaded at start from
// the plain data file BackOfficeServer.data; everything else is created through the program's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;

namespace BackOfficeServer
{
    /// <summary>
    /// Сервер бэк-офиса в памяти процесса клиента
    /// </summary>
    public class Server : IServerTransport
    {
        private readonly object sync = new object();

        private readonly Dictionary<string, Func<Arguments, object>> methods = new Dictionary<string, Func<Arguments, object>>();

        private readonly Dictionary<Guid, CachedEntity> entities = new Dictionary<Guid, CachedEntity>();

        private int revision;

        /// <summary>
        /// Подразделение, которое продаёт продукт (у каждого подразделения своя касса)
        /// </summary>
        public readonly Dictionary<Guid, DepartmentEntity> ProductDepartments = new Dictionary<Guid, DepartmentEntity>();

        /// <summary>
        /// Документы для выгрузки в 1С
        /// </summary>
        internal readonly ExportStore Export = new ExportStore();

        /// <summary>
        /// Сведения для печатных форм
        /// </summary>
        internal readonly PrintFormsStore PrintForms = new PrintFormsStore();

        /// <summary>
        /// Сведения для экранов администрирования
        /// </summary>
        internal readonly AdministrationStore Administration = new AdministrationStore();

        /// <summary>
        /// Сервер с данными из BackOfficeServer.data рядом с программой
        /// </summary>
        public Server()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackOfficeServer.data"))
        {
        }

        public Server(string dataFile)
        {
            ServerData.Load(this, dataFile);
            Register("entities", "loadAll", args => entities.Values.ToList());
            DeliveryServices.Register(this);
            ExportServices.Register(this);
            DiscountCardServices.Register(this);
            DiscountServices.Register(this);
            DocumentServices.Register(this);
            AdministrationServices.Register(this);
            PrintTemplateServices.Register(this, dataFile);
        }

        public event EventHandler<EventArgs<string>> EntityEvent;

        /// <summary>
        /// Зарегистрировать метод сервиса
        /// </summary>
        public void Register(string service, string method, Func<Arguments, object> handler)
        {
            methods.Add(service + "." + method, handler);
        }

        public string Invoke(string service, string method, string request)
        {
            Func<Arguments, object> handler;
            if (!methods.TryGetValue(service + "." + method, out handler))
            {
                throw new ServerException(string.Format("Unknown method {0}.{1}", service, method));
            }
            var args = new Arguments(Serializer.Deserialize<Dictionary<string, object>>(request, false));
            object result;
            lock (sync)
            {
                try
                {
                    result = handler(args);
                }
                catch (Exception e)
                {
                    throw new ServerException(e.Message);
                }
            }
            return Serializer.GetXmlText(result);
        }

        public IEnumerable<T> All<T>()
        {
            return entities.Values.OfType<T>();
        }

        /// <summary>
        /// Сущность по Id; ошибка, если её нет
        /// </summary>
        public T Get<T>(Guid? id, string what) where T : CachedEntity
        {
            CachedEntity entity;
            if (id == null || !entities.TryGetValue(id.Value, out entity) || !(entity is T))
            {
                throw new BrarovoException(string.Format("{0} {1} not found", what, id));
            }
            return (T)entity;
        }

        /// <summary>
        /// Сохранить сущность с новой ревизией и сообщить клиенту
        /// </summary>
        public void Save(CachedEntity entity)
        {
            var eventType = entities.ContainsKey(entity.Id) ? EntityEventType.UPDATE : EntityEventType.INSERT;
            entity.Revision = ++revision;
            entities[entity.Id] = entity;
            Raise(entity, eventType);
        }

        /// <summary>
        /// Удалить сущность и сообщить клиенту
        /// </summary>
        public void Delete(CachedEntity entity)
        {
            entities.Remove(entity.Id);
            Raise(entity, EntityEventType.DELETE);
        }

        /// <summary>
        /// Положить сущность из файла данных (без события)
        /// </summary>
        internal void Put(CachedEntity entity)
        {
            entity.Revision = ++revision;
            entities.Add(entity.Id, entity);
        }

        private void Raise(CachedEntity entity, EntityEventType eventType)
        {
            var handler = EntityEvent;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(Serializer.GetXmlText(new EntityEvent(entity, eventType))));
            }
        }
    }

    /// <summary>
    /// Именованные аргументы вызова
    /// </summary>
    public class Arguments
    {
        private readonly Dictionary<string, object> values;

        public Arguments(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public T Get<T>(string name)
        {
            return (T)values[name];
        }
    }
}
