/*
 * Holds the server's cost-correction settings: a flag saying whether corrections are distributed
 * and a cron schedule string. The public constructor sets both, and setters can change them later.
 * Nothing here checks the cron text or ties it to the flag.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Настройки автоматической корректировки затрат на сервере (одна на сервер)
    /// </summary>
    [DataClass("CostCorrectionSettings")]
    public class CostCorrectionSettings : CachedEntity
    {
        private bool distributeCostCorrections;

        private string costCorrectionCron;

        protected CostCorrectionSettings()
        {
        }

        public CostCorrectionSettings(Guid id, bool distributeCostCorrections, string costCorrectionCron)
            : base(id)
        {
            this.distributeCostCorrections = distributeCostCorrections;
            this.costCorrectionCron = costCorrectionCron;
        }

        /// <summary>Распределять корректировки затрат</summary>
        public bool DistributeCostCorrections
        {
            get { return distributeCostCorrections; }
            set { distributeCostCorrections = value; }
        }

        /// <summary>Расписание распределения (cron); пусто - сразу, без расписания</summary>
        public string CostCorrectionCron
        {
            // Returned as stored, with no trimming or check, so null and an empty string both come
            // back exactly as given.
            get { return costCorrectionCron; }
            set { costCorrectionCron = value; }
        }
    }
}
