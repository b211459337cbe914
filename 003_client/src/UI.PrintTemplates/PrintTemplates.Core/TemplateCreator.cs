/*
 * Builds Stimulsoft reports for print templates from models that expose named business objects.
 * Create makes a new report with default settings and calls CreateData. CreateData turns each
 * business object's type into a report dictionary entry by reflecting its public properties down
 * to a fixed depth. When several models declare a business object under the same name, their types
 * are merged by property name into a type emitted at run time, so the dictionary offers the union
 * of their properties. FillReports loads a saved packed report once per model and registers that
 * model's business object instances as data.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplateCreator : ITemplateCreator
    {
        /// <summary>
        /// Depth limit passed to CreateBusinessObject and SynchronizeBusinessObjects; with 7, a
        /// top-level business object can have nested business objects up to six levels below it.
        /// </summary>
        private const int MaxRecourseLevel = 7;

        private void InitReport(string name, StiReport report)
        {
            //set report version to avoid loading dialog
            report.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;

            report.ReportName = name;
            //name in print manager
            report.ReportAlias = name;

            // Report measurements use millimetres, and report scripts use C#.
            report.ReportUnit = StiReportUnitType.Millimeters;
            report.ScriptLanguage = StiReportLanguageType.CSharp;

            //default page name
            report.Pages[0].Name = "Page 1";

            //set default page size
            report.Pages[0].PaperSize = PaperKind.A4;
        }


        #region ITemplateCreator Members

        public StiReport Create(string name, List<IModelTemplate> models)
        {
            // No report is created without data; a null or empty model list gives null.
            if (models == null || !models.Any())
            {
                return null;
            }

            var report = new StiReport();

            InitReport(name, report);

            if (!CreateData(report, models))
            {
                return null;
            }

            return report;
        }

        private IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // An empty array is turned into null so that CreateBusinessObject stops on types
            // without public instance properties.
            if (props.Length == 0)
                return null;

            return props;
        }

        /// <summary>
        /// Returns true when a property should become a nested business object and false when it
        /// should be a plain column; CreateBusinessObject has already skipped generic properties
        /// before asking.
        /// </summary>
        private bool HasChildren(Type type)
        {
            // не класс - не обрабатывем
            if (!type.IsClass) return false;

            // generic - не обрабатывем
            if (type.IsGenericType) return false;

            // string - не обрабатывем
            if (type == typeof(string)) return false;

            // byte[] - не обрабатывем
            if (type == typeof(byte[])) return false;

            return true;
        }

        private string GetDescriptionValue(MemberInfo info)
        {
            // Reads only a Description declared directly on the member, since inherit is false;
            // the first one found is used, and null means there is none.
            var attrs = (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attrs.Length == 0)
                return null;

            return attrs[0].Description;
        }

        /// <summary>
        /// Mirrors a type's public properties into a business object, recursively. Class-typed
        /// properties become nested business objects with the level lowered by one, and other
        /// non-generic properties become data columns. Trace: starting at 7, nested objects are
        /// built at 6, 5 and so on; at level 1 a class-typed property is passed level 0, returns
        /// null and is dropped.
        /// </summary>
        private StiBusinessObject CreateBusinessObject(string name, string alias, Type dataType, int level)
        {
            if (level <= 0) return null;

            var props = GetProperties(dataType);

            if (props == null) return null;

            // The alias falls back from the argument to the type's Description and then to the
            // plain name.
            if (string.IsNullOrEmpty(alias))
            {
                alias = this.GetDescriptionValue(dataType);

                if (string.IsNullOrEmpty(alias))
                {
                    alias = name;
                }
            }

            // Each business object gets a new Guid string as its key.
            var businessObject = new StiBusinessObject(string.Empty, name, alias, Guid.NewGuid().ToString());

            foreach (var item in props)
            {
                var propName = item.Name;
                var propType = item.PropertyType;
                // The alias variable is reused for the property's own Description, which may be
                // null; a nested object then falls back to its type's Description or the property
                // name.
                alias = this.GetDescriptionValue(item);

                // Generic properties, such as lists, are left out of the dictionary entirely.
                if (propType.IsGenericType)
                {
                    continue;
                }

                if (HasChildren(propType))
                {
                    var newBusinessObject = this.CreateBusinessObject(propName, alias, propType, level - 1);

                    if (newBusinessObject != null)
                    {
                        businessObject.BusinessObjects.Add(newBusinessObject);
                    }
                }
                else
                {
                    var column = new StiDataColumn(propName, propName, alias, propType);
                    businessObject.Columns.Add(column);
                }
            }

            return businessObject;
        }

        public bool CreateData(StiReport report, List<IModelTemplate> models)
        {
            if (models == null)
            {
                return false;
            }

            // Groups models by business object name; for example, model A with "Doc" and "Client"
            // and model B with "Doc" give "Doc" → [A, B] and "Client" → [A].
            var dataBusinessObjects = models.SelectMany(model => model.BusinessObjects.Keys).Distinct().ToDictionary(
                businessObjectName => businessObjectName,
                businessObjectName => models
                    .Where(model => model.BusinessObjects.Keys.Contains(businessObjectName))
                    .ToList());

            foreach (var item in dataBusinessObjects)
            {
                var businessObjectName = item.Key;
                var dataModels = item.Value;

                // A name used by only one model keeps that model's declared type; a name shared by
                // several models gets a merged type from GenerateObject.
                var dataType = dataModels.Count() == 1 
                    ? dataModels.Single().BusinessObjects[businessObjectName].Type 
                    : GenerateObject(businessObjectName, dataModels);

                var businessObject = this.CreateBusinessObject(businessObjectName, "", dataType, MaxRecourseLevel);

                if (businessObject != null)
                {
                    report.Dictionary.BusinessObjects.Add(businessObject);
                }
            }

            // Completes the dictionary with the same depth limit; the method returns true for any
            // non-null list.
            report.Dictionary.SynchronizeBusinessObjects(MaxRecourseLevel);
            return true;
        }

        public bool RegisterData(StiReport report, IModelTemplate model)
        {
            // Registers each business object's current instance under its dictionary name;
            // RegisterBusinessObject skips entries whose value is null.
            foreach (var p in model.BusinessObjects)
            {
                var name = p.Key;
                var value = p.Value.Value;

                RegisterBusinessObject(report, name, value);
            }

            report.Dictionary.SynchronizeBusinessObjects(7);
            return true;
        }

        private void RegisterBusinessObject(StiReport report, string businessObjectName, object businessObject)
        {
            if (businessObject != null)
            {
                report.RegBusinessObject(businessObjectName, businessObject);
            }
        }

        /// <summary>
        /// Merges the models' types pairwise from the left; three models give
        /// MergeTypes(MergeTypes(T0, T1), T2), and each step emits a new type.
        /// </summary>
        private Type GenerateObject(string businessObjectName, List<IModelTemplate> models)
        {
            var baseTemplateType = models[0].BusinessObjects[businessObjectName].Type;

            for (var i = 1; i < models.Count; i++)
            {
                //because other "types" may contain another props
                var t = models[i].BusinessObjects[businessObjectName].Type;
                baseTemplateType = MergeTypes(businessObjectName, baseTemplateType, t);
            }

            return baseTemplateType;
        }

        private Type MergeTypes(string className, Type type1, Type type2)
        {
            var props = type1.GetProperties();
            var templateProps = type2.GetProperties();
            var comparer = new ProperyInfoComparer();

            // Properties are matched by name only, and Intersect yields type1's PropertyInfo, so
            // when both types share a name with different property types, type1's type is kept.
            // Example: type1 {Number, Date} and type2 {Number, Total} give Number, Date, Total.
            var docPropsIntersection = props.Intersect(templateProps, comparer);
            var docPropsNotIntersection = type1.GetProperties().Except(type2.GetProperties(), comparer)
                .Concat(type2.GetProperties().Except(type1.GetProperties(), comparer));

            var allProps = docPropsIntersection.Concat(docPropsNotIntersection);

            var t = GenerateType(className, allProps);

            return t;
        }

        private Type GenerateType(string typeName, IEnumerable<PropertyInfo> properties)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // A new dynamic assembly named like the executing assembly is defined on every call,
            // so each merge produces a distinct type even for the same class name.
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assembly.GetName(), AssemblyBuilderAccess.RunAndSave);
            var module = assemblyBuilder.DefineDynamicModule("ModuleName");

            // The emitted public type is named after the business object.
            var typeBuilder = module.DefineType(typeName, TypeAttributes.Public);

            foreach (var propertyInfo in properties)
            {
                var type = propertyInfo.PropertyType;

                var propName = propertyInfo.Name;

                // Each property is backed by a private field whose name is the property name with
                // an underscore prefix, and the accessors emitted below only load or store that
                // field.
                var field = typeBuilder.DefineField("_" + propName, type, FieldAttributes.Private);

                var prop = typeBuilder.DefineProperty(propName, PropertyAttributes.HasDefault, type, null);

                // get
                var getAccessor = typeBuilder.DefineMethod("get_" + propName, MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, type, Type.EmptyTypes);

                var getGenerator = getAccessor.GetILGenerator();

                getGenerator.Emit(OpCodes.Ldarg_0);
                getGenerator.Emit(OpCodes.Ldfld, field);
                getGenerator.Emit(OpCodes.Ret);


                // set
                var setAccessor = typeBuilder.DefineMethod("set_" + propName, MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, type, new[] { type });

                var setGenerator = setAccessor.GetILGenerator();

                setGenerator.Emit(OpCodes.Ldarg_0);
                setGenerator.Emit(OpCodes.Ldarg_1);
                setGenerator.Emit(OpCodes.Stfld, field);
                setGenerator.Emit(OpCodes.Ret);

                prop.SetGetMethod(getAccessor);
                prop.SetSetMethod(setAccessor);

                // Copying the Description onto the emitted property keeps the column aliases that
                // CreateBusinessObject reads from the source types.
                var description = this.GetDescriptionValue(propertyInfo);

                if (!string.IsNullOrEmpty(description))
                {
                    var descriptionConstructor = typeof (DescriptionAttribute).GetConstructor(new[] {typeof (string)});

                    if (descriptionConstructor != null)
                    {
                        var descriptionAttribute = new CustomAttributeBuilder(descriptionConstructor, new object[] { description });

                        prop.SetCustomAttribute(descriptionAttribute);
                    }
                }

            }

            var objectType = typeBuilder.CreateType();

            return objectType;
        }

        /// <summary>
        /// Compares properties by name alone, with a hash of the name to match; this is what lets
        /// MergeTypes treat same-named properties of unrelated types as one.
        /// </summary>
        private sealed class ProperyInfoComparer : IEqualityComparer<PropertyInfo>
        {
            public bool Equals(PropertyInfo x, PropertyInfo y)
            {
                return x.Name == y.Name;
            }

            public int GetHashCode(PropertyInfo obj)
            {
                var hCode = obj.Name.GetHashCode();
                return hCode;
            }
        }

        /// <summary>
        /// Produces one filled report per model: the packed layout in package.Data is loaded into a
        /// fresh report each time and given that model's data. Returns null when either argument is
        /// null, and an empty list when there are no models.
        /// </summary>
        public List<StiReport> FillReports(ITemplatePackage package, List<IModelTemplate> models)
        {
            if (models == null || package == null)
            {
                return null;
            }

            var reports = new List<StiReport>();

            foreach (var model in models)
            {
                var report = new StiReport();

                report.LoadPackedReportFromString(package.Data);

                RegisterData(report, model);

                reports.Add(report);
            }

            return reports;
        }


        #endregion
    }
}
