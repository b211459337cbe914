using System.Collections.Generic;

namespace Brarovo.BackApi.Core.Departments
{
    /// <summary>Конструкция информации об отделении/филиале в мультиотделениях/сети (минимум полей)</summary>
    public class DepartmentEntityInfo
    {
        public DepartmentEntityInfo(System.Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public System.Guid Id { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>Провайдер информации о мультиотделениях/согласованной работе сети</summary>
    public interface IMultiDepartmentsProvider
    {
        /// <summary>Работает ли RMS в режиме сети? </summary>
        bool IsChain { get; }

        /// <summary>Является ли BackApi продуктом Brarovo.Rms?</summary>
        bool IsRms { get; }

        /// <summary>Включен ли единый справочник? (The chain is in the single department mode)</summary>
        bool IsChainSingleDepartmentMode { get; }

        /// <summary>Получить список отделений/филиалов сети</summary>
        IEnumerable<DepartmentEntityInfo> GetChainOrRmsDepartments();

        /// <summary>Получить список неудалённых на данный момент отделений сети/предприятия</summary>
        IEnumerable<DepartmentEntityInfo> GetNotDeletedDepartments();

        /// <summary>Получить список работающих отделений (отделение работает, если на него не были закрыты доступ)</summary>
        IEnumerable<DepartmentEntityInfo> GetWorkingDepartments();
    }

    public static class MultiDepartmentsProvider
    {
        public static IMultiDepartmentsProvider Instance { get; set; }
    }
}
