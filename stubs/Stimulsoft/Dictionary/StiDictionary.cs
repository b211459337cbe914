// Stand-in for Stimulsoft.Report.Dictionary (Stimulsoft Reports.Net, not served): the report's data dictionary with
// its business objects (a tree of descriptions: columns and child business objects), and its synchronisation with
// the data registered in the report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Stimulsoft.Report.Dictionary
{
    /// <summary>Словарь данных отчёта.</summary>
    public class StiDictionary
    {
        public StiDictionary()
        {
            BusinessObjects = new StiBusinessObjectsCollection();
        }

        internal StiReport Report { get; set; }

        /// <summary>Описания бизнес-объектов.</summary>
        public StiBusinessObjectsCollection BusinessObjects { get; private set; }

        /// <summary>
        /// Описывает в словаре зарегистрированные в отчёте бизнес-объекты, которых в нём ещё нет
        /// (по свойствам их типа, не глубже <paramref name="maxLevel"/> уровней).
        /// </summary>
        public void SynchronizeBusinessObjects(int maxLevel)
        {
            if (Report == null)
            {
                return;
            }

            foreach (var data in Report.BusinessObjectsData)
            {
                if (data.Value == null || BusinessObjects.Find(data.Key) != null)
                {
                    continue;
                }

                var businessObject = StiBusinessObject.FromType(data.Key, StiBusinessObject.ItemType(data.Value.GetType()), maxLevel);
                if (businessObject != null)
                {
                    BusinessObjects.Add(businessObject);
                }
            }
        }
    }

    /// <summary>Описание бизнес-объекта: колонки и вложенные бизнес-объекты.</summary>
    public class StiBusinessObject
    {
        public StiBusinessObject(string category, string name, string alias, string guid)
        {
            Category = category;
            Name = name;
            Alias = alias;
            Guid = guid;
            BusinessObjects = new StiBusinessObjectsCollection();
            Columns = new StiDataColumnsCollection();
        }

        public StiBusinessObjectsCollection BusinessObjects { get; private set; }

        public StiDataColumnsCollection Columns { get; private set; }

        internal string Category { get; private set; }

        public string Name { get; private set; }

        public string Alias { get; set; }

        internal string Guid { get; private set; }

        /// <summary>Подпись: псевдоним, а без него имя.</summary>
        internal string Caption
        {
            get { return string.IsNullOrEmpty(Alias) ? Name : Alias; }
        }

        /// <summary>Описание по открытым свойствам типа: классы (кроме string и массивов) — вложенные объекты, прочее — колонки.</summary>
        internal static StiBusinessObject FromType(string name, Type type, int level)
        {
            if (level <= 0)
            {
                return null;
            }

            var businessObject = new StiBusinessObject(string.Empty, name, name, System.Guid.NewGuid().ToString());
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                var itemType = ItemType(property.PropertyType);
                if (itemType.IsClass && itemType != typeof(string) && !itemType.IsArray)
                {
                    var child = FromType(property.Name, itemType, level - 1);
                    if (child != null)
                    {
                        businessObject.BusinessObjects.Add(child);
                    }
                }
                else
                {
                    businessObject.Columns.Add(new StiDataColumn(property.Name, property.Name, property.Name, property.PropertyType));
                }
            }

            return businessObject;
        }

        /// <summary>Тип элемента для перечислений (кроме string), иначе сам тип.</summary>
        internal static Type ItemType(Type type)
        {
            if (type == typeof(string))
            {
                return type;
            }

            var enumerable = new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : type;
        }

        /// <summary>Значение свойства <paramref name="name"/> объекта (null, если такого свойства нет).</summary>
        internal static object ValueOf(object owner, string name)
        {
            var property = owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
            return property != null ? property.GetValue(owner, null) : null;
        }
    }

    /// <summary>Колонка бизнес-объекта.</summary>
    public class StiDataColumn
    {
        public StiDataColumn(string nameInSource, string name, string alias, Type type)
        {
            NameInSource = nameInSource;
            Name = name;
            Alias = alias;
            Type = type;
            TypeName = type != null ? type.FullName : null;
        }

        internal string NameInSource { get; private set; }

        public string Name { get; private set; }

        public string Alias { get; set; }

        /// <summary>Тип колонки; null, если тип из сохранённого шаблона не найден.</summary>
        internal Type Type { get; private set; }

        internal string TypeName { get; set; }

        /// <summary>Подпись: псевдоним, а без него имя.</summary>
        internal string Caption
        {
            get { return string.IsNullOrEmpty(Alias) ? Name : Alias; }
        }
    }

    public class StiBusinessObjectsCollection : CollectionBase
    {
        public void Add(StiBusinessObject businessObject)
        {
            List.Add(businessObject);
        }

        internal IEnumerable<StiBusinessObject> Items
        {
            get { return InnerList.Cast<StiBusinessObject>(); }
        }

        internal StiBusinessObject Find(string name)
        {
            return Items.FirstOrDefault(item => item.Name == name);
        }
    }

    public class StiDataColumnsCollection : CollectionBase
    {
        public void Add(StiDataColumn column)
        {
            List.Add(column);
        }

        internal IEnumerable<StiDataColumn> Items
        {
            get { return InnerList.Cast<StiDataColumn>(); }
        }
    }
}
