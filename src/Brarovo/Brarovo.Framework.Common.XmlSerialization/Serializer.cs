/*
 * Converts object graphs to and from a compact XML form by walking fields through reflection.
 * XmlObjectWriter emits each value as an element: simple types as text, dictionaries and
 * collections as child elements, other objects field by field, and it numbers each reference
 * object so later occurrences become ref attributes. XmlObjectReader reverses this with a table
 * from id to created object, so shared and cyclic references come back as one instance. Both sides
 * use GetFields and ItemTypes so field names and item types match, and type names read from XML
 * pass through ResolveType, which accepts only product and standard types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;
using Brarovo.Framework.Common.XmlSerialization.SerializationContexts;
using Brarovo.Framework.Data;

namespace Brarovo.Framework.Common.XmlSerialization
{
    /// <summary>
    /// XML-сериализатор объектов продукта по их полям (в том числе закрытым и полям базовых классов).
    /// Объект создаётся своим конструктором без параметров (любой видимости), поэтому инициализаторы полей
    /// выполняются; полям, которых нет в XML, остаются их начальные значения. Фактический тип значения
    /// пишется в атрибуте t, если он отличается от объявленного; общие и циклические ссылки сохраняются
    /// (атрибуты id/ref). Формат: корень root, поле - f с именем n, элемент коллекции - i,
    /// элемент словаря - пара k/v. Объект, реализующий <see cref="IObjectReference"/>, заменяется при чтении
    /// тем, который он вернёт (так значения-синглтоны остаются единственными).
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// DeclaredOnly lists each class level separately; callers walk BaseType themselves, which
        /// is how private fields of base classes are reached.
        /// </summary>
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// XML-текст объекта
        /// </summary>
        public static string GetXmlText(object value)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // The declared type object makes the root carry a t attribute for any non-null
                // value other than a bare object, so Deserialize can recreate the concrete type
                // whatever T is.
                new XmlObjectWriter(writer).Write("root", value, typeof(object));
            }
            return text.ToString();
        }

        /// <summary>
        /// Объект из XML-текста, записанного <see cref="GetXmlText(object)"/>
        /// </summary>
        /// <param name="xml">XML-текст</param>
        /// <param name="skipUnknownFields">пропускать поля, которых нет в типе (иначе ошибка)</param>
        public static T Deserialize<T>(string xml, bool skipUnknownFields)
        {
            // PreserveWhitespace keeps string values made of spaces, or with leading or trailing
            // spaces, because simple values are parsed from InnerText as is.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            // The cast to T fails if the root holds an object not assignable to T.
            return (T)new XmlObjectReader(skipUnknownFields).Read(document.DocumentElement, typeof(T));
        }

        /// <summary>
        /// XML-текст объекта; сущности кэша пишутся так, как велит контекст (ссылкой - атрибут entity с Id)
        /// </summary>
        public static string GetXmlText(object value, DefaultSerializationContext context, SerializationFormatSettings settings)
        {
            var text = new StringWriter(CultureInfo.InvariantCulture);
            // Indentation is harmless to reading, which takes only element children and so skips
            // whitespace between elements.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = settings.Indent }))
            {
                new XmlObjectWriter(writer) { Context = context }.Write("root", value, typeof(object));
            }
            return text.ToString();
        }

        /// <summary>
        /// Объект из XML, записанного <see cref="GetXmlText(object, DefaultSerializationContext, SerializationFormatSettings)"/>;
        /// сущности, записанные ссылкой, берутся из источника сущностей контекста
        /// </summary>
        public static T Deserialize<T>(XmlReader reader, SimpleDeserializationContext context, bool skipUnknownFields)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.Load(reader);
            return (T)new XmlObjectReader(skipUnknownFields) { Context = context }.Read(document.DocumentElement, typeof(T));
        }

        /// <summary>
        /// Глубокая копия объекта (через XML)
        /// </summary>
        public static T DeepClone<T>(T value)
        {
            // Uses the writer with no context, so cached entities are copied in full rather than
            // by reference, and an unknown field is an error.
            return Deserialize<T>(GetXmlText(value), false);
        }

        /// <summary>
        /// Скопировать значения полей source в target (поверхностно). Копируются поля всех классов иерархии
        /// source, которые есть и у target (target того же типа или производного от него).
        /// </summary>
        public static void FieldsCopy(object source, object target)
        {
            // Walks source's hierarchy upward from its own type and skips levels target is not an
            // instance of; for a target of a base type, only the shared base levels are copied.
            for (var type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                if (!type.IsInstanceOfType(target))
                {
                    continue;
                }
                foreach (var field in type.GetFields(InstanceFields))
                {
                    // Values are copied as is, so afterwards both objects share any referenced
                    // objects.
                    field.SetValue(target, field.GetValue(source));
                }
            }
        }

        /// <summary>
        /// Сериализуемые поля типа: от производного к базовому; поле базового класса с уже занятым именем
        /// получает префикс своего класса
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, FieldInfo>> GetFields(Type type)
        {
            // Names already taken by more derived classes.
            var names = new HashSet<string>();
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                foreach (var field in current.GetFields(InstanceFields))
                {
                    // NonSerialized fields, delegates, pointers and IntPtr are never written or
                    // read.
                    if (field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(field.FieldType) || field.FieldType.IsPointer
                        || field.FieldType == typeof(IntPtr))
                    {
                        continue;
                    }
                    // Example: if Derived and its base class Base both declare x, Derived's field
                    // is named x and Base's field Base.x, using the simple class name as prefix.
                    var name = names.Add(field.Name) ? field.Name : current.Name + "." + field.Name;
                    yield return new KeyValuePair<string, FieldInfo>(name, field);
                }
            }
        }

        /// <summary>
        /// Values of these types are written as a single text node by ToText and parsed back by
        /// FromText.
        /// </summary>
        internal static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                   || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(DateTimeOffset);
        }

        internal static string TypeName(Type type)
        {
            // Removes Version, Culture and PublicKeyToken parts, also inside generic arguments
            // since the match stops at a closing bracket, so the name resolves against whatever
            // version is loaded; for example "System.Int32, mscorlib, Version=…, Culture=…,
            // PublicKeyToken=…" becomes "System.Int32, mscorlib".
            return Regex.Replace(type.AssemblyQualifiedName, @", (Version|Culture|PublicKeyToken)=[^,\]]+", string.Empty);
        }

        /// <summary>
        /// Тип по имени из атрибута t. Сборка берётся из загруженных или из папки программы; годен только тип, который
        /// пишут значения продукта (<see cref="IsKnown"/>), иначе ошибка
        /// </summary>
        internal static Type ResolveType(string name)
        {
            // Assemblies are matched by simple name among those loaded; otherwise one is loaded
            // only if a DLL of that name is in the program folder, and with throwOnError false an
            // unresolved name gives null.
            var type = Type.GetType(name,
                assemblyName => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName.Name)
                                ?? (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name + ".dll")) ? Assembly.Load(assemblyName) : null),
                null, false);
            // An unresolved name and a disallowed type end in the same exception.
            if (type == null || !IsKnown(type))
            {
                throw new BrarovoException("Unknown type in XML: " + name);
            }
            return type;
        }

        /// <summary>
        /// Простой тип, object, тип сборки продукта (этой или ссылающейся на неё) или коллекция System.Collections.Generic,
        /// с аргументами и элементами массива из таких же типов
        /// </summary>
        private static bool IsKnown(Type type)
        {
            // Arrays are judged by element type, so nested arrays recurse down to the innermost
            // element.
            if (type.IsArray)
            {
                return IsKnown(type.GetElementType());
            }
            var product = typeof(Serializer).Assembly;
            // A type passes if it is simple, object, a generic collection from
            // System.Collections.Generic, or declared in this assembly or one referencing it, and
            // each generic argument passes too; List<string> passes, while System.Uri fails
            // because it is none of these.
            return (IsSimple(type) || type == typeof(object) || type.IsGenericType && type.Namespace == "System.Collections.Generic" || type.Assembly == product
                    || type.Assembly.GetReferencedAssemblies().Any(a => a.Name == product.GetName().Name))
                   && type.GetGenericArguments().All(IsKnown);
        }

        private sealed class XmlObjectWriter
        {
            private readonly XmlWriter writer;
            /// <summary>
            /// Identity, not Equals, decides sameness, so equal but distinct objects get separate
            /// ids; ids start at 1 in order of first appearance within one writer.
            /// </summary>
            private readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceComparer.Instance);

            public XmlObjectWriter(XmlWriter writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Null unless set; without a context cached entities are written field by field.
            /// </summary>
            public DefaultSerializationContext Context { get; set; }

            public void Write(string element, object value, Type declaredType)
            {
                writer.WriteStartElement(element);
                WriteContent(value, declaredType);
                writer.WriteEndElement();
            }

            private void WriteField(string name, object value, Type declaredType)
            {
                writer.WriteStartElement("f");
                writer.WriteAttributeString("n", name);
                WriteContent(value, declaredType);
                writer.WriteEndElement();
            }

            /// <summary>
            /// The checks run in a fixed order: null, then the t attribute, simple text, entity
            /// reference, back-reference, and only then a new id and the contents.
            /// </summary>
            private void WriteContent(object value, Type declaredType)
            {
                if (value == null)
                {
                    writer.WriteAttributeString("null", "1");
                    return;
                }
                var type = value.GetType();
                // Nullable declared types are compared by their underlying type, so a boxed int in
                // an int? field gets no t attribute.
                if (type != (Nullable.GetUnderlyingType(declaredType) ?? declaredType))
                {
                    writer.WriteAttributeString("t", TypeName(type));
                }
                if (IsSimple(type))
                {
                    // Simple values get no id, so a boxed value appearing twice is written twice.
                    writer.WriteString(ToText(value));
                    return;
                }
                if (value is CachedEntity && Context != null && Context.EntitiesByReference)
                {
                    // Entities written by reference get no id; each occurrence repeats the entity
                    // attribute.
                    writer.WriteAttributeString("entity", ((CachedEntity)value).Id.ToString());
                    return;
                }
                int id;
                if (ids.TryGetValue(value, out id))
                {
                    writer.WriteAttributeString("ref", id.ToString(CultureInfo.InvariantCulture));
                    return;
                }
                // Example: the third distinct object gets id 3, and a later reference to the first
                // object writes ref="1" with no content.
                id = ids.Count + 1;
                // Registered before the contents are written, so a cycle back to this object
                // becomes a ref rather than endless recursion.
                ids.Add(value, id);
                writer.WriteAttributeString("id", id.ToString(CultureInfo.InvariantCulture));

                var dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    // For a non-generic IDictionary the item types are object, so every key and
                    // value that is not null carries t.
                    var types = ItemTypes(type);
                    // Each entry is a k element followed directly by its v element; the reader
                    // depends on this pairing.
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        Write("k", entry.Key, types[0]);
                        Write("v", entry.Value, types[1]);
                    }
                    return;
                }
                // An IEnumerable that ItemTypes does not recognise as a collection falls through
                // to field-by-field writing.
                if (value is IEnumerable && ItemTypes(type) != null)
                {
                    var itemType = ItemTypes(type)[0];
                    foreach (var item in (IEnumerable)value)
                    {
                        Write("i", item, itemType);
                    }
                    return;
                }
                // One f element per serializable field, named as GetFields names it so the reader
                // can match them.
                foreach (var field in GetFields(type))
                {
                    WriteField(field.Key, field.Value.GetValue(value), field.Value.FieldType);
                }
            }

            private static string ToText(object value)
            {
                // The "o" format keeps the DateTime Kind and full tick precision, which FromText
                // restores with RoundtripKind.
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
                }
                if (value is DateTimeOffset)
                {
                    return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture);
                }
                if (value is double)
                {
                    // "R" produces text that parses back to exactly the same double or float.
                    return ((double)value).ToString("R", CultureInfo.InvariantCulture);
                }
                if (value is float)
                {
                    return ((float)value).ToString("R", CultureInfo.InvariantCulture);
                }
                // Remaining simple types, such as integers, bool, decimal, char, enum names, Guid
                // and TimeSpan, are formatted with the invariant culture.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private sealed class XmlObjectReader
        {
            private readonly bool skipUnknownFields;
            /// <summary>
            /// Maps id attribute text to the created object; entries are added before an object's
            /// children are read, so refs inside it resolve.
            /// </summary>
            private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

            public XmlObjectReader(bool skipUnknownFields)
            {
                this.skipUnknownFields = skipUnknownFields;
            }

            public SimpleDeserializationContext Context { get; set; }

            public object Read(XmlElement element, Type declaredType)
            {
                // null="1" wins over every other attribute.
                if (element.GetAttribute("null") == "1")
                {
                    return null;
                }
                if (element.HasAttribute("ref"))
                {
                    // The writer numbers an object before writing its contents, so any ref points
                    // to an id that appears earlier in document order.
                    return objects[element.GetAttribute("ref")];
                }
                // Without t the declared type is used with Nullable<T> unwrapped, mirroring the
                // writer's check.
                var type = element.HasAttribute("t") ? ResolveType(element.GetAttribute("t")) : Nullable.GetUnderlyingType(declaredType) ?? declaredType;
                if (IsSimple(type))
                {
                    return FromText(element.InnerText, type);
                }
                if (element.HasAttribute("entity"))
                {
                    if (Context == null)
                    {
                        throw new BrarovoException("An entity reference needs a deserialization context: " + type.FullName);
                    }
                    // The entity attribute is parsed as a Guid and the context supplies the
                    // instance.
                    return Context.GetEntity(type, new Guid(element.GetAttribute("entity")));
                }
                var children = element.ChildNodes.OfType<XmlElement>().ToList();
                if (type.IsArray)
                {
                    // Sized from the child count and registered before items are read, so an item
                    // referring back to the array gets this array.
                    var array = Array.CreateInstance(type.GetElementType(), children.Count);
                    objects[element.GetAttribute("id")] = array;
                    for (var i = 0; i < children.Count; i++)
                    {
                        array.SetValue(Read(children[i], type.GetElementType()), i);
                    }
                    return array;
                }
                // Created and registered before its contents are read, matching the writer's
                // numbering, so cycles resolve to this instance.
                var value = Create(type);
                objects[element.GetAttribute("id")] = value;
                var types = ItemTypes(type);
                if (value is IDictionary)
                {
                    // Children are read in key/value pairs; a trailing unpaired element is
                    // ignored.
                    for (var i = 0; i + 1 < children.Count; i += 2)
                    {
                        ((IDictionary)value).Add(Read(children[i], types[0]), Read(children[i + 1], types[1]));
                    }
                    return value;
                }
                if (value is IEnumerable && types != null)
                {
                    // Lists use IList.Add; other collections use a public Add taking the item type
                    // or else ICollection<T>.Add; for a HashSet<int>, its Add(int) is invoked once
                    // per item.
                    var add = value is IList ? null : type.GetMethod("Add", new[] { types[0] })
                                                      ?? typeof(ICollection<>).MakeGenericType(types[0]).GetMethod("Add");
                    foreach (var child in children)
                    {
                        var item = Read(child, types[0]);
                        if (add == null)
                        {
                            ((IList)value).Add(item);
                        }
                        else
                        {
                            add.Invoke(value, new[] { item });
                        }
                    }
                    return value;
                }
                // Keys come from the same GetFields walk as the writer, including prefixed names
                // such as Base.x.
                var fields = GetFields(type).ToDictionary(f => f.Key, f => f.Value);
                foreach (var child in children)
                {
                    FieldInfo field;
                    // An f element naming no field of the current type is skipped or rejected
                    // depending on skipUnknownFields.
                    if (!fields.TryGetValue(child.GetAttribute("n"), out field))
                    {
                        if (skipUnknownFields)
                        {
                            continue;
                        }
                        throw new BrarovoException(string.Format("Type {0} has no field {1}", type.FullName, child.GetAttribute("n")));
                    }
                    // Each field is read with its declared type, so t is only needed where the
                    // stored object's type differs.
                    field.SetValue(value, Read(child, field.FieldType));
                }
                var reference = value as IObjectReference;
                if (reference != null)
                {
                    // Replacement happens after all fields are set, and the id is remapped so refs
                    // read later get the real object.
                    value = reference.GetRealObject(new StreamingContext(StreamingContextStates.Other));
                    objects[element.GetAttribute("id")] = value;
                }
                return value;
            }

            /// <summary>
            /// Экземпляр через конструктор без параметров любой видимости (с инициализаторами полей);
            /// у типов без такого конструктора - без вызова конструктора
            /// </summary>
            private static object Create(Type type)
            {
                // Value types and types with a parameterless constructor of any visibility are
                // constructed normally; others are allocated without running any constructor or
                // field initializer.
                if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    return Activator.CreateInstance(type, true);
                }
                return FormatterServices.GetUninitializedObject(type);
            }

            private static object FromText(string text, Type type)
            {
                if (type == typeof(string))
                {
                    return text;
                }
                if (type.IsEnum)
                {
                    // Accepts the enum names the writer produced, including comma-separated flag
                    // combinations.
                    return Enum.Parse(type, text);
                }
                if (type == typeof(Guid))
                {
                    return new Guid(text);
                }
                if (type == typeof(TimeSpan))
                {
                    return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                }
                if (type == typeof(DateTime))
                {
                    // RoundtripKind restores Utc, Local or Unspecified from the "o" text.
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }
                if (type == typeof(DateTimeOffset))
                {
                    return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }
                // Remaining primitives and decimal go through Convert.ChangeType with the
                // invariant culture.
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Типы ключа и значения словаря или тип элемента коллекции; null, если тип не коллекция
        /// </summary>
        private static Type[] ItemTypes(Type type)
        {
            if (type.IsArray)
            {
                return new[] { type.GetElementType() };
            }
            // GetInterfaces omits the type itself, so an interface type is added to its own list.
            var interfaces = type.GetInterfaces().Concat(type.IsInterface ? new[] { type } : new Type[0]).Where(i => i.IsGenericType).ToList();
            // Order of choice: generic IDictionary, then non-generic IDictionary as object/object,
            // then ICollection<T>, then non-generic IList as object, else null; for example
            // List<int> gives int, Hashtable gives object and object, ArrayList gives object.
            var dictionary = interfaces.FirstOrDefault(i => i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            if (dictionary != null)
            {
                return dictionary.GetGenericArguments();
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                return new[] { typeof(object), typeof(object) };
            }
            var collection = interfaces.FirstOrDefault(i => i.GetGenericTypeDefinition() == typeof(ICollection<>));
            if (collection != null)
            {
                return collection.GetGenericArguments();
            }
            return typeof(IList).IsAssignableFrom(type) ? new[] { typeof(object) } : null;
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            /// <summary>
            /// new hides the static object.Equals(object, object); the interface is implemented
            /// through identity comparison.
            /// </summary>
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                // Identity hash, unaffected by an overridden GetHashCode and consistent with
                // ReferenceEquals.
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
